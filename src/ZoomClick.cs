using UnityEngine;

public class ZoomClick : MonoBehaviour {
    private bool canZoomEnable;
    public GameObject s;
    public GameObject gun;

	// Use this for initialization
	void Start () {
        // Starts false, so the first click only flips the flag and Zoom runs on every second
        // click.
        canZoomEnable = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnClick()
    {
        print("I AM CLICK");
        if (canZoomEnable)
        {
            gun.GetComponent<GunHanddle>().Zoom();
        }
        else if (canZoomEnable == false)
        {
        }
        canZoomEnable = !canZoomEnable;
    }
}
