/*
 * Walks an enemy across the navigation mesh to a random EnemyTarget point and ends the mission
 * when it gets there. Start picks the point and faces it; one second later StartUpdate turns on
 * the arrival check. Update runs that check only while startUpdate and canUpdate are set and the
 * agent is enabled. The other methods change the destination, send the enemy to hide or cancel its
 * pending Invokes, re-arming the check through the same flags.
 */
using UnityEngine;
public class EnemyAI : MonoBehaviour
{
    public GameObject[] target;
	public GameObject[] hidingTarget;
    private Vector3 targetPos;
	private Vector3 hidingTargetPos;
    private int pos;
	private int hidingIndex;
    NavMeshAgent nav;
    bool canUpdate;
    bool startUpdate;
    int nextTarget;
    Animator anim;
	bool petroling;
	bool hiding;
    float navSpeed;
    void Start()
    {
		hiding = false;
		petroling = true;
        anim = GetComponent<Animator>();
        anim.SetBool("canWalk", true);
        canUpdate = true;
        startUpdate = false;

        nav = GetComponent<NavMeshAgent>();
        target = GameObject.FindGameObjectsWithTag("EnemyTarget");
        // Integer Random.Range excludes the upper bound, so pos is always a valid index into
        // target.
        pos = Random.Range(0, target.Length);
        targetPos = target[pos].transform.position;
		hidingTarget = GameObject.FindGameObjectsWithTag("EnemyHidingTarget");
        print("StartingPos" + target[pos].name);
        transform.LookAt(targetPos);
        nav.destination = targetPos;

        Invoke("StartUpdate", 1f);
    }

    void StartUpdate()
    {
        startUpdate = true;
    }

    void Update()
    {
        // While the golden bullet is active, movement and animation are nearly frozen and arrival
        // checks are skipped; the speed found then comes back when it ends.
        if (golden_bullet_mover.is_golden_bullet)
        {
            // The speed is stored only when it isn't already the frozen value, so later frozen
            // frames don't overwrite the real speed with 0.001.
            if (nav.speed != 0.001f) navSpeed = nav.speed;
            nav.speed = 0.001f;
            anim.speed = 0.05f;
            return;
        }
        // anim.speed below 1 means a freeze has just ended; both speeds are restored once and the
        // arrival check resumes.
        if (anim.speed < 1)
        {
            nav.speed = navSpeed;
            anim.speed = 1;
        }


        if (startUpdate)
        {
            if (canUpdate)
            {
                if (nav.enabled)
                {
                    // Arrival means no path is still being computed and under 0.3 units remain.
                    if (!nav.pathPending && nav.remainingDistance < 0.3)
                    {
                        nav.Stop(true);
                        nav.speed = 0;
                        // Clearing startUpdate keeps the next frame from building a second
                        // game-over panel.
                        startUpdate = false;
                        
                            GameObject uI = GameObject.Find("UI Root");
                        GameObject gameOverPanel = Instantiate(Resources.Load("GamePlayUI/gameOverPanel")) as GameObject;
                        gameOverPanel.transform.parent = uI.transform;
                        gameOverPanel.transform.localPosition = new Vector3(0, 0, 0);
                        gameOverPanel.transform.localScale = new Vector3(1, 1, 1);
                        GameObject.Find("SoundHandler").GetComponent<GamePlaySoundHandler>().SoundToPlay("missionFailed");
                    }
                }
            }
        }
    }
	
	/// <summary>
	/// Cancels every pending Invoke on this component, including a queued StartUpdate, and ends
	/// patrolling.
	/// </summary>
	public void cancelAllInvoke()
	{
		  CancelInvoke();
		  petroling =false;
	}
	
	/// <summary>
	/// Unlike cancelAllInvoke, this re-arms the arrival check at once and marks the enemy as
	/// hiding.
	/// </summary>
	public void cancelPreviousInvokes()
	{
		CancelInvoke();
		  petroling =false;
		  canUpdate =true;
		  startUpdate =true;
		  hiding = true;
	}
    /// <summary>
    /// Needs nextTarget set first, as AssignNewPos does; StartUpdate is queued again 2 s later.
    /// </summary>
    void changeTargetNow()
    {
        canUpdate = true;
        startUpdate = true;
        nav.Resume();
        nav.destination = target[nextTarget].transform.position;
        Invoke("StartUpdate", 2f);
    }

	/// <summary>
	/// Sends the enemy at speed 0.7 to a random EnemyHidingTarget point with the run animation on.
	/// </summary>
	void AssignHidingPos()
	{
		hiding = true;
	 hidingIndex = Random.Range(0, hidingTarget.Length);
        nav.destination = hidingTarget[hidingIndex].transform.position;
        GetComponent<NavMeshAgent>().speed = 0.7f;
        nav.Resume();
        GetComponent<Animator>().SetBool("canRun", true);
        Invoke("StartUpdate", 2f);
	}
    /// <summary>
    /// Picks a target other than the current one by stepping past a repeat draw. Example with 4
    /// targets and pos 3: drawing 3 gives (3+1)%4 = 0.
    /// </summary>
    void AssignNewPos()
    {
        nextTarget = Random.Range(0, target.Length);
        print("PreviousPos" + target[pos].name);
        print("NextPos" + target[nextTarget].name);
        if (pos == nextTarget)
        {
            nextTarget +=1;
            nextTarget %= target.Length;
            pos = nextTarget;
            print("AfterInc" + target[pos].name);
        }
        else if (pos != nextTarget)
        {
            // pos still holds the previous target here; it changes on the next line.
            print("NormalNex" + target[pos].name);
            pos = nextTarget;
        }
    }
}
