using UnityEngine;

public class DisableMe : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Deactivates the object ten seconds after it starts.
        Invoke("disabledMe",10f);
	}

    void disabledMe()
    {
        this.gameObject.SetActive(false  );
    }
	// Update is called once per frame
	void Update () {
	
	}
}
