using UnityEngine;

public class EnemyAIType : MonoBehaviour {
    /// <summary>
    /// Only a flag to set in the Inspector; Start and Update are empty.
    /// </summary>
    public bool onGroundMoving;
    
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
