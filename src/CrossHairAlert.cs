/*
 * Each frame, projects the crosshair into screen space through the camera that draws it. From that
 * point it casts a ray through the main camera and colours the crosshair by what is hit: red for
 * an object named "face", green for the Civil tag, white otherwise or on a miss. The static
 * showSlowMotion is true only in the red case.
 */
using UnityEngine;

public class CrossHairAlert : MonoBehaviour {
    public GameObject crossHair;
    public Camera camera;
    public Camera mainCam;
    public static bool showSlowMotion;
	// Use this for initialization
	void Start () {
        showSlowMotion = false;
	}
	
	// Update is called once per frame
	void Update () {
        RaycastHit hit;
        Vector3 p = camera.WorldToScreenPoint(crossHair.transform.position);
        // Only the nearest hit counts, so anything in front of a face keeps the crosshair from
        // turning red.
        if(Physics.Raycast(mainCam.ScreenPointToRay(p), out hit))
        {
            string hitTag = hit.transform.gameObject.tag;
            if (hit.transform.gameObject.name.Equals("face"))
            {
                print("Cross Hair Nmae" + hit.transform.gameObject.name);
                crossHair.GetComponent<UISprite>().color = Color.red;
                showSlowMotion = true;
            }
            else if(hitTag.Equals("Civil"))
            {
                crossHair.GetComponent<UISprite>().color = Color.green;
                showSlowMotion = false;
            }
            else
            {
                showSlowMotion = false;
                crossHair.GetComponent<UISprite>().color = Color.white;
            }
        }
        else
        {
            showSlowMotion = false;
            crossHair.GetComponent<UISprite>().color = Color.white;
        }
        
	}
}
