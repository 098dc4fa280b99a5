/*
 * Controls an enemy that draws its pistol and aims at vipMan when hitfemaleTarget is called
 * outside slow motion. If the enemy is tagged Enemy, then 1.4 seconds later it plays fire and
 * death sounds and hands vipMan to its own CivilBehavior.CivilResponse. Update slows the Animator
 * while golden_bullet_mover.is_golden_bullet is set, and keeps turning toward vipMan once aiming
 * has started.
 */
using UnityEngine;

public class EnemyHitFemaleCeleb : MonoBehaviour {
	private int pos;
	public GameObject vipMan;
	public GameObject pistol;
	private Vector3	targetPos;
	private bool startUpdate;
	private Animator anim;
	private bool canLookAt;
	
	void Start () {
		pistol.SetActive(false);
		anim = GetComponent<Animator> ();
	}
	
	void Update () {
		if(golden_bullet_mover.is_golden_bullet){//for slow motion
		GetComponent<Animator>().speed=0.1f;
		}else{
			GetComponent<Animator>().speed=1;
			if(canLookAt){
				
					// Turns toward the point given by vipMan's localPosition, then adds 45 degrees
					// about the y axis.
					transform.LookAt(vipMan.transform.localPosition);
					transform.Rotate(0,45,0);
			}
		}
	}
	
	public void hitfemaleTarget () {
		// Calls made during slow motion are ignored rather than deferred.
		if(!golden_bullet_mover.is_golden_bullet){
			canLookAt = true;
			pistol.SetActive(true);
			anim.SetBool("canFire", true);
			if (gameObject.tag.Equals ("Enemy")) {
				Invoke ("dieTarget", 1.4f);
			}
		}
	}
	
	void run(){
	}
	
	void dieTarget(){
		GameObject.Find("SoundHandler").GetComponent<GamePlaySoundHandler>().SoundToPlay("enemyFire");
		
		vipMan.GetComponent<CivilBehavior>().CivilResponse(vipMan, vipMan);
		
		GameObject.Find("SoundHandler").GetComponent<GamePlaySoundHandler>().SoundToPlay("civilDie");
		
		
		Invoke("run",2);
	}
	
	void gameOver(){
			GameObject uI = GameObject.Find ("UI Root");
			GameObject.Find("SoundHandler").GetComponent<GamePlaySoundHandler>().SoundToPlay("missionFailed");
			GameObject gameOverPanel = Instantiate (Resources.Load ("GamePlayUI/gameOverPanel")) as GameObject;
			gameOverPanel.transform.parent = uI.transform;
			gameOverPanel.transform.localPosition = new Vector3 (0, 0, 0);
			gameOverPanel.transform.localScale = new Vector3 (1, 1, 1);
			// DontRequireReceiver means a panel with no setFailedText handler raises no error.
			gameOverPanel.SendMessage("setFailedText","***************VIP*************",SendMessageOptions.DontRequireReceiver);
	}
	
	void followTarget(){
		if(tag.Equals ("Enemy")){
			transform.LookAt(targetPos);
			GetComponent<Animator>().SetBool ("canRun", true);
			startUpdate = true;
		}
	}
}
