/*
 * Turns each touch that begins over a collider into an OnMouseDown message sent to the object that
 * was hit.
 */
using UnityEngine;
public class TouchToMouse : MonoBehaviour{
	void Update () {
		foreach(Touch touch in Input.touches){
			Ray ray = Camera.main.ScreenPointToRay(touch.position);
			RaycastHit hit;
			if(Physics.Raycast(ray,out hit)){
				if(touch.phase==TouchPhase.Began){
					hit.transform.gameObject.SendMessage("OnMouseDown");
				}
			}
		}
	}
}
