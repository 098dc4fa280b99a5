/*
 * Unlocks the next level through the MissionController singleton, then loads the
 * "MissionSelection" scene.
 */
using UnityEngine;

public class Test : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}


    public void Testing()
    {
        Singleton<MissionController>.Instance.UnLockedNextLevel();
        Application.LoadLevel("MissionSelection");
    }

}
