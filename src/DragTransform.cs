using UnityEngine;
using System.Collections;

[AddComponentMenu("Scripts/DragTransform")]
public class DragTransform : MonoBehaviour {
	
	// Allow draggin of the Transform around with the mouse
	
	protected IEnumerator OnMouseDown () {
		
		// Calculate where the object lies in screen space

		Vector3 screenSpace = Camera.main.WorldToScreenPoint(transform.position);

		
		// Calculate the difference between the mouse world position and the gameobject world position
		Vector3 offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z));
		
		// Runs once a frame while the left button is held; keeping the starting screen depth and
		// the grab offset moves the object without snapping its pivot to the cursor.
		while (Input.GetMouseButton(0))
		{
		// Calculate the new mouse world position
		Vector3 curScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z);
		// Add the offset (inverted) to the world position
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenSpace) + offset;

		// Set the object to the new position
		transform.position = curPosition;

			yield return 1;
		}
	}

}
