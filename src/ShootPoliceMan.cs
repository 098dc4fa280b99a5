/*
 * Two seconds after start, plays the enemy-fire and civilian-death sounds through the scene's
 * SoundHandler.
 */
using UnityEngine;

public class ShootPoliceMan : MonoBehaviour {

    void Start()
    {
        Invoke("canPlay",2f);
    }

    void canPlay()
    {
        GameObject.Find("SoundHandler").GetComponent<GamePlaySoundHandler>().SoundToPlay("enemyFire");
        GameObject.Find("SoundHandler").GetComponent<GamePlaySoundHandler>().SoundToPlay("civilDie");
        
    }
	// Update is called once per frame
	void Update () {
	
	}
}
