using UnityEngine;

public class EnemyCrossFiring : MonoBehaviour {
	// Use this for initialization
	void Start () {
        Invoke("ABC",3f);
    }
    public void ABC()
    {
        CancelInvoke("ABC");
        // Checked on every call, so firing stops once the tag changes.
        if(gameObject.CompareTag("Enemy"))
        {
            gameObject.GetComponentInChildren<MuzzleFlashDisabler>().MuzzleFlashOnner();
            Invoke("ABC", Random.Range(1, 4));
        }
    }
	
}
