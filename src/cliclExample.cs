using UnityEngine;

public class cliclExample : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Logs when the button is pressed.
    /// </summary>
    public void ClickMe()
    {
        print("CLICK IS PRESSED");
    }
}
