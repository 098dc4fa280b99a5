/*
 * Drives a bomber that walks to a random "EnemyTarget", stops and looks around, and six seconds
 * later, if still tagged "Enemy", walks slowly to blastDEST. On reaching blastDEST it spawns the
 * bomb, plays the blast sound, stops the camera's audio, enables BareelExplosion, plays the death
 * animation and opens the game-over panel three seconds later. Update handles the two legs with
 * separate flags: canUpdate for the patrol arrival and canUpdate2 for the blast arrival, each
 * cleared once handled. While a golden bullet is in flight, both checks are skipped.
 * cancelAllInvoke drops every pending delayed call, including a scheduled blast run or game over.
 */
using UnityEngine;

public class SuiciderEnemy : MonoBehaviour {

    public GameObject[] target;
    public GameObject[] hidingTarget;
    Vector3 targetPos;
    Vector3 hidingTargetPos;
    int pos;
    int hidingIndex;
    public GameObject bomb;
    public GameObject blastDEST;
    public GameObject bloodOnGroung;
    NavMeshAgent nav;
    bool canUpdate, startUpdate, canUpdate2;
    int nextTarget;
    Animator anim;
    bool petroling;
    bool hiding;
    float navSpeed;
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
        // StartUpdate gates every arrival check in Update, so nothing is checked for the first
        // second after the destination is set.
        Invoke("StartUpdate", 1f);

        
	}

    public void spreadBlood()
    {
        // Runs three seconds after the blast run starts, leaving blood at the enemy's position at
        // that moment.
        Instantiate(bloodOnGroung, transform.position, transform.rotation);
    }

    void StartUpdate()
    {
        startUpdate = true;
    }
    public void setTarget4Blast()
    {
        // Nothing happens unless the object still carries the "Enemy" tag when the delayed call
        // fires, so a tag change during the six-second wait stops the blast run.
        if (gameObject.tag.Equals("Enemy"))
        {
            canUpdate = false;
            nav.destination = blastDEST.transform.position;
            nav.Resume();
            nav.speed = 0.3f;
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

	// Update is called once per frame
	void Update () {

        // While a golden bullet is in flight the enemy nearly freezes and all arrival logic is
        // skipped; the speed it had comes back when the bullet is gone.
        if (golden_bullet_mover.is_golden_bullet)
        { if (nav.speed != 0.01f) navSpeed = nav.speed; nav.speed = 0.01f; anim.speed = 0.1f; return; }
        // anim.speed below 1 shows the freeze ran on an earlier frame, so the saved speed is
        // restored once. navSpeed is only saved while the speed is not already 0.01, so later
        // frames of the freeze don't overwrite it with the slowed value.
        if (anim.speed < 1) { nav.speed = navSpeed; anim.speed = 1; }
        
        
        // The blast check comes first. After the first StartUpdate, startUpdate stays true, and
        // setTarget4Blast clears canUpdate before it sets canUpdate2, so only one of the two
        // blocks is active at a time.
        if (startUpdate)
        {
            if (canUpdate2)
            {
                if (nav.enabled)
                {
                    // A remaining distance under 0.1 means the agent is practically at blastDEST,
                    // and the pathPending guard keeps a path still being computed from counting.
                    if (!nav.pathPending && nav.remainingDistance < 0.1)
                    {
                        Instantiate(bomb, transform.position, transform.rotation);
                        GameObject.Find("SoundHandler").GetComponent<GamePlaySoundHandler>().SoundToPlay("blast");
                        Camera.main.GetComponent<AudioSource>().Stop();
                        GetComponent<BareelExplosion>().enabled = true;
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
                        // canUpdate is cleared before anything else, so later frames spent
                        // standing at the target don't reschedule setTarget4Blast.
                        canUpdate = false;
                        nav.Stop(true);
                        anim.SetBool("canLook", true);
                        Invoke("setTarget4Blast", 6f);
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
        // With no argument, CancelInvoke drops every pending Invoke on this component, such as
        // setTarget4Blast, spreadBlood and GameOver.
        CancelInvoke();
        petroling = false;
    }

    public void cancelPreviousInvokes()
    {
        
    }

    void changeTargetNow()
    {
        // Resumes travel to target[nextTarget], so AssignNewPos must have set nextTarget first;
        // checks resume at once, and StartUpdate runs again two seconds later.
        canUpdate = true;
        startUpdate = true;
        nav.Resume();
        nav.destination = target[nextTarget].transform.position;
        Invoke("StartUpdate", 2f);
        
    }

    void AssignHidingPos()
    {
        
            hiding = true;
            // Picks a random spot tagged "EnemyHidingTarget" and runs to it at 0.7; if no spot is
            // tagged, indexing the empty array throws.
            hidingIndex = Random.Range(0, hidingTarget.Length);
            nav.destination = hidingTarget[hidingIndex].transform.position;
            GetComponent<NavMeshAgent>().speed = 0.7f;
            nav.Resume();
            GetComponent<Animator>().SetBool("canRun", true);
            Invoke("StartUpdate", 2f);
        
    }

    void AssignNewPos()
    {
        // Draws the next index and steps one forward with wrap when it equals pos; with a single
        // target both stay 0.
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
