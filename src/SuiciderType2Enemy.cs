/*
 * Drives an enemy that walks to a random "EnemyTarget", stops and looks around, places a briefcase
 * bomb and then walks to blastDEST. On arrival Update schedules placeBreifcase at 8 seconds and,
 * if the enemy is not dead, setTarget4Blast at 10 seconds. placeBreifcase moves the bag under
 * briefcaseRoot and arms it eight seconds later. setTarget4Blast sends the enemy at 0.5 to
 * blastDEST, where the death animation plays and the game-over panel opens three seconds later.
 * Timeline from arrival at time t: bag placed at t+8, blast run at t+10, blood at t+13, bag
 * explodes at t+16.
 */
using UnityEngine;

public class SuiciderType2Enemy : MonoBehaviour {

    public GameObject[] target;
    public GameObject[] hidingTarget;
    Vector3 targetPos;
    Vector3 hidingTargetPos;
    int pos;
    int hidingIndex;
    public GameObject bomb;
    public GameObject blastDEST;
    public GameObject bloodOnGroung;
    public GameObject bag;
    NavMeshAgent nav;
    bool canUpdate, startUpdate,canUpdate2;
    int nextTarget;
    Animator anim;
    bool petroling;
    bool hiding;
    float navSpeed;
    public Transform briefcaseRoot;
	// Use this for initialization
	void Start () {
        hiding = false;
        petroling = true;
        anim = GetComponent<Animator>();
        canUpdate = true;
        canUpdate2 = false;
        startUpdate = false;
        nav = GetComponent<NavMeshAgent>();
        target = GameObject.FindGameObjectsWithTag("EnemyTarget");

        pos = Random.Range(0, target.Length);
        targetPos = target[pos].transform.position; 
        hidingTarget = GameObject.FindGameObjectsWithTag("EnemyHidingTarget");
        print("StartingPos" + target[pos].name);
        transform.LookAt(targetPos);
	    nav.destination = targetPos;
        // Arrival checks in Update stay off until StartUpdate runs a second from now.
        Invoke("StartUpdate", 1f);		
	}

    public void spreadBlood()
    {
        Instantiate(bloodOnGroung, transform.position, transform.rotation);
    }

    void StartUpdate()
    {
        startUpdate = true;
    }
    public void setTarget4Blast()
    {
        // isDied is read when the delayed call fires, so an enemy killed during the wait never
        // starts the blast run.
        if (!gameObject.GetComponent<EnemyBehavior>().isDied)
        {
            canUpdate = false;
            nav.destination = blastDEST.transform.position;
            nav.Resume();
            nav.speed = 0.5f;
            transform.LookAt(blastDEST.transform.position);
            anim.SetBool("canRun", true);
            canUpdate2 = true;
            Invoke("spreadBlood", 3f);
        }
    
    }

    void GameOver()
    {
        GameObject.Find("SoundHandler").GetComponent<GamePlaySoundHandler>().SoundToPlay("missionFailed");
        GameObject tempraryRootToPlaceObject = GameObject.Find("UI Root");

        GameObject gameOverPanel = (GameObject)Instantiate(Resources.Load("GamePlayUI/gameOverPanel"));
        // Assigning transform.parent keeps the world transform, so local position and scale are
        // reset afterwards to put the panel at the root's origin at unit scale.
        gameOverPanel.transform.parent = tempraryRootToPlaceObject.transform;
        gameOverPanel.transform.localPosition = new Vector3(0, 0, 0);
        gameOverPanel.transform.localScale = new Vector3(1, 1, 1);
    }

    void activateBomb()
    {
        // No isDied check here: once placeBreifcase has scheduled this, the bag explodes eight
        // seconds later unless cancelAllInvoke runs first.
        bag.GetComponent<breifcaseExplosion>().enabled = true;
        GameObject.Find("SoundHandler").GetComponent<GamePlaySoundHandler>().SoundToPlay("blast");
    }

    void placeBreifcase()
    {
        if (!gameObject.GetComponent<EnemyBehavior>().isDied)
        {
            // Only the bag's parent changes here; enabling TweenRotation is skipped when the bag
            // has no such component.
            bag.transform.parent = briefcaseRoot;
            if (bag.transform.gameObject.GetComponent<TweenRotation>())
            {
                bag.transform.gameObject.GetComponent<TweenRotation>().enabled = true;
            }
            Invoke("activateBomb",8);
        }
    
    }

	// Update is called once per frame
	void Update () {

        // A golden bullet in flight nearly freezes the enemy and skips all arrival logic; the speed
        // it had comes back when the bullet is gone.
        if (golden_bullet_mover.is_golden_bullet)
        { if (nav.speed != 0.01f) navSpeed = nav.speed; nav.speed = 0.01f; anim.speed = 0.1f; return; }
        // anim.speed below 1 shows the freeze ran on an earlier frame, so the saved speed is
        // restored once.
        if (anim.speed < 1) { nav.speed = navSpeed; anim.speed = 1; }


        if (startUpdate)
        {
            if (canUpdate2)
            {
                if (nav.enabled)
                {
                    // Reaching blastDEST does not spawn a bomb; the explosion comes from
                    // activateBomb on its own timer.
                    if (!nav.pathPending && nav.remainingDistance < 0.1)
                    {
                        canUpdate2 = false;
                        nav.Stop(true);
                        anim.SetBool("canDie", true);
                        Invoke("GameOver", 3f);
                    }
                    
                }
            }
        }

        if (startUpdate)
        {
            if (canUpdate)
            {
                if (nav.enabled)
                {
                    
                    if (!nav.pathPending && nav.remainingDistance < 0.1)
                    {
                        // canUpdate is cleared first so later frames at the target don't
                        // reschedule placeBreifcase and setTarget4Blast.
                        canUpdate = false;
                        nav.Stop(true);
                        anim.SetBool("canLook", true);
                        Invoke("placeBreifcase", 8);
                        // placeBreifcase is scheduled unconditionally because it checks isDied
                        // itself, while the blast run is checked both now and when it fires.
                        if (!gameObject.GetComponent<EnemyBehavior>().isDied)
                        {
                            Invoke("setTarget4Blast", 10f);
                        }
                        if (petroling)
                        {
                        }
                        else if (hiding)
                        {
                        }

                    }
                    
                }
            }
        }
	}

    public void cancelAllInvoke()
    {
        // With no argument, CancelInvoke drops every pending call, including placeBreifcase,
        // activateBomb, setTarget4Blast and GameOver.
        CancelInvoke();
        petroling = false;
    }

    public void cancelPreviousInvokes()
    {
        
    }

    void changeTargetNow()
    {
        // Resumes travel to target[nextTarget], so AssignNewPos must have set nextTarget first;
        // StartUpdate runs again two seconds later.
        canUpdate = true;
        startUpdate = true;
        nav.Resume();
        nav.destination = target[nextTarget].transform.position;
        Invoke("StartUpdate", 2f);
        
    }

    void AssignHidingPos()
    {
        
            hiding = true;
            // Picks a random "EnemyHidingTarget" and runs to it at 0.7; if no spot is tagged,
            // indexing the empty array throws.
            hidingIndex = Random.Range(0, hidingTarget.Length);
            nav.destination = hidingTarget[hidingIndex].transform.position;
            GetComponent<NavMeshAgent>().speed = 0.7f;
            nav.Resume();
            GetComponent<Animator>().SetBool("canRun", true);
            Invoke("StartUpdate", 2f);
        
    }

    void AssignNewPos()
    {
        // A draw equal to pos is stepped one forward with wrap, so with three targets and pos 2 a
        // draw of 2 gives 0.
        nextTarget = Random.Range(0, target.Length);
        print("PreviousPos" + target[pos].name);
        print("NextPos" + target[nextTarget].name);
        if (pos == nextTarget)
        {
            nextTarget = nextTarget + 1;
            nextTarget = nextTarget % target.Length;
            pos = nextTarget;
            print("AfterInc" + target[pos].name);
        }
        else if (pos != nextTarget)
        {
            print("NormalNex" + target[pos].name);
            pos = nextTarget;
        }
    }
}
