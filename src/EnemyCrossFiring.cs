/*
 * While this object stays tagged Enemy, flashes its muzzle 3 s after start, then again after 1, 2
 * or 3 s.
 */
using UnityEngine;

public class EnemyCrossFiring : MonoBehaviour {
	// Use this for initialization
	void Start () {
        Invoke("Fire",3f);
    }
    public void Fire()
    {
        CancelInvoke("Fire");
        if(gameObject.CompareTag("Enemy"))
        {
            gameObject.GetComponentInChildren<MuzzleFlashDisabler>().MuzzleFlashOnner();
            Invoke("Fire", Random.Range(1, 4));
        }
    }
	
}
