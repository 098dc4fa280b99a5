/*
 * Switches between normal view and scope view on each zoomClick, using the static zoom flag, where
 * true means the next click enters the scope. Entering the scope sets the camera's field of view
 * to 60, hides the gun, the cursor and the police counter, and shows the scope and the zoom bar.
 * The next click undoes the visibility changes but leaves the field of view as it is.
 */
using UnityEngine;

public class ZoomCam : MonoBehaviour {
    public GameObject disableSwitcher;
    public GameObject disablePoliceCounter;
    public GameObject scope;
    public GameObject Gun, NormalCoursor, zoomBar;

    /// <summary>
    /// zoom is static, so every ZoomCam shares it, and each Start resets it to true.
    /// </summary>
    public static bool zoom;

	// Use this for initialization
	void Start () {
        zoom = true;
        disablePoliceCounter.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    public void zoomClick()
    {
        if (!zoom)
        {
            disablePoliceCounter.SetActive(true);
            Gun.SetActive(true);
            NormalCoursor.SetActive(true);
            scope.SetActive(false);
            zoomBar.SetActive(false);
            print("asdasd");
            zoom = true;
        }
        else if (zoom)
        {
            print("Zoom is true");
            disablePoliceCounter.SetActive(false);            
            Camera.main.fieldOfView = 60;
            Gun.SetActive(false);
            NormalCoursor.SetActive(false);
            scope.SetActive(true);
            zoomBar.SetActive(true);
            zoom = false;
        }

    }
}
