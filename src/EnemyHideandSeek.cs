/*
 * Controls an enemy that waits eight seconds, then runs with a civilian toward one random
 * EnemyTarget-tagged object, and fails the mission if it reaches it. Start picks the target and
 * schedules canMove. canMove sets both agents running and, one second later, StartUpdate arms the
 * arrival check in Update. Update also applies slow motion while
 * golden_bullet_mover.is_golden_bullet is set, saving both agents' speeds and restoring them
 * afterwards. The public cancel methods drop pending Invoke calls so other code can redirect the
 * enemy.
 */
using UnityEngine;

public class EnemyHideandSeek : MonoBehaviour {
	public GameObject civilian;
	public GameObject[] target;
	public GameObject[] hidingTarget;
	
	private Vector3	targetPos;
	private Vector3 hidingTargetPos;
	private int	pos;
	private int hidingIndex;
	private NavMeshAgent nav;
	private bool canUpdate;
	private bool startUpdate;
	private int nextTarget;
	private Animator anim;
	private bool petroling;
	private bool hiding;
	private float navSpeed, civilianSpeed;
	
	void Start () {
		civilian.transform.position = transform.position;
		hiding=false;
		petroling = true;
		anim = GetComponent<Animator> ();
		canUpdate = true;
		startUpdate = false;
		// The Inspector array is replaced by every object tagged EnemyTarget; if none exist,
		// Random.Range(0,0) gives 0 and the lookup below throws.
		target = GameObject.FindGameObjectsWithTag("EnemyTarget");
		pos = Random.Range(0,target.Length);
		targetPos = target[pos].transform.position;
		nav = GetComponent<NavMeshAgent>();
		Invoke("canMove",8);
	}
	
	void canMove(){
		GameObject.Find("SoundHandler").GetComponent<GamePlaySoundHandler>().SoundToPlay("maleHelp");
		// The civilian is snapped to the enemy again here so that both start running from the same
		// spot.
		civilian.transform.position = transform.position;
		civilian.GetComponent<Animator>().SetBool ("canRun", true);
		civilian.GetComponent<NavMeshAgent>().speed=0.6f;
		
		anim.SetBool("canRun",true);
		GetComponent<NavMeshAgent>().speed=0.7f;
		civilian.transform.LookAt(targetPos);
		civilian.GetComponent<NavMeshAgent>().destination = targetPos;
		
		transform.LookAt(targetPos);
		nav.destination = targetPos;
		Invoke("StartUpdate",1.0f);
	}
	
	void StartUpdate(){
		startUpdate = true;	
	}
	
	void Update () {
		// Slow motion overrides every speed each frame and skips the arrival check while it lasts;
		// the speeds it found come back when it ends.
		if(golden_bullet_mover.is_golden_bullet){//for slow motion
			// Speeds are saved only while not yet at 0.01, so later slow-motion frames do not
			// overwrite the saved values with 0.01.
			if(nav.speed != 0.01f){ navSpeed = nav.speed; civilianSpeed = civilian.GetComponent<NavMeshAgent>().speed; }
			nav.speed=0.01f;
			anim.speed=0.1f;
			civilian.GetComponent<NavMeshAgent>().speed=0.01f;
			civilian.GetComponent<Animator>().speed=0.1f;
		}else{
			// An animator speed below 1 means slow motion has just ended, so the saved speeds are
			// restored once.
			if(anim.speed < 1){
				nav.speed = navSpeed;
				anim.speed = 1;
				civilian.GetComponent<NavMeshAgent>().speed = civilianSpeed;
				civilian.GetComponent<Animator>().speed = 1;
			}
			if(startUpdate && canUpdate && nav.enabled){
				if(!nav.pathPending && nav.remainingDistance < 0.3){
					nav.Stop(true); // stop function doesn't change the remiaining dist hence causing skeleton to be animated
					nav.speed = 0;	// so set the speed to 0	
					// Clearing startUpdate stops this check from running again, so the panel and
					// sound appear only once.
					startUpdate=false;
					
					GameObject uI= GameObject.Find("UI Root");
					GameObject gameOverPanel = Instantiate(Resources.Load("GamePlayUI/gameOverPanel")) as GameObject;
					gameOverPanel.transform.parent = uI.transform;
					gameOverPanel.transform.localPosition = new Vector3(0,0,0);
							gameOverPanel.transform.localScale = new Vector3(1,1,1);
					GameObject.Find("SoundHandler").GetComponent<GamePlaySoundHandler>().SoundToPlay("missionFailed");
				}
			}
		}
	}
	
	public void cancelAllInvoke(){
		CancelInvoke();
		petroling = false;
	}
	
	/// <summary>
	/// Unlike cancelAllInvoke, this re-arms the arrival check at once for whatever destination is
	/// set next.
	/// </summary>
	public void cancelPreviousInvokes(){
		CancelInvoke();
		petroling = false;
		canUpdate = true;
		startUpdate = true;
		hiding = true;
	}
	
	void changeTargetNow(){
		canUpdate = true;
		startUpdate=true;
		nav.Resume();
		// nextTarget is the index last chosen by AssignNewPos.
		nav.destination = target[nextTarget].transform.position;
		Invoke("StartUpdate",2.0f);
	}
	
	void AssignHidingPos(){
		hiding = true;
		
		hidingIndex = Random.Range(0,hidingTarget.Length);
		nav.destination = hidingTarget[hidingIndex].transform.position;
		GetComponent<NavMeshAgent>().speed=0.7f;
		nav.Resume();
		GetComponent<Animator>().SetBool ("canRun", true);
		Invoke("StartUpdate",2.0f);
	}
	
	void AssignNewPos(){
		nextTarget = Random.Range(0,target.Length);			
					
			print ("PreviousPos"+target[pos].name);
			print ("NextPos"+target[nextTarget].name);
		
		
		// If the random pick repeats the current target, the next index wraps around, e.g. 3
		// targets, pos 2, pick 2: (2+1)%3 = 0.
		if(pos==nextTarget) // Circular
		{
			nextTarget++;
			nextTarget=nextTarget%target.Length;
			pos = nextTarget;			
			print ("AfterInc"+target[pos].name);
		}else if(pos!=nextTarget)
		{
			print ("NormalNex"+target[pos].name);
			pos=nextTarget;
			
		}
		
		
 	}
}
