/*
 * Rotates this object while the left mouse button is held, by the drag offset from the point where
 * the button went down.
 */
using UnityEngine;

public class RotateCamera : MonoBehaviour {

	public static float turnSpeed;
    float value;
	Vector3 mouseOrigin;
	bool isRotating;

    public GameObject SliderPanel;

    Rect leftHalf;
    Rect rightHalf;
	
    void OnGUI() 
    {

    }

	// Use this for initialization
	void Start () {

        leftHalf = new Rect(0, 0, Screen.width / 2, Screen.height);
        rightHalf = new Rect(Screen.width / 2, 0, Screen.width, Screen.height);
        // turnSpeed is static, so all instances share it, and each Start resets it to 15.
        turnSpeed = 15f;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			mouseOrigin = Input.mousePosition;
			isRotating = true;
		}
		
		if(!Input.GetMouseButton(0)) 
			isRotating = false;
		
		if(isRotating)
		{
			 // The offset is measured from the press point, not from the previous frame, so
			 // holding the mouse still after a drag keeps rotating every frame; a drag across the
			 // full viewport width turns by turnSpeed degrees per frame.
			 Vector3 pos = Camera.main.ScreenToViewportPoint(Input.mousePosition - mouseOrigin);
             transform.RotateAround(transform.position, transform.right, -pos.y * turnSpeed);
             transform.RotateAround(transform.position, Vector3.up, pos.x * turnSpeed);

             if (rightHalf.Contains(Input.mousePosition))
             {

             }

             if (transform.rotation.y >= 147f)
             {
                 print("Condition satisfied");
             }
		}
	}
}
