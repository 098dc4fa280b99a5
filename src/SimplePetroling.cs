/*
 * Walks an agent between positions tagged "EnemyTarget" and waits at each one. Start heads to a
 * random target and turns on arrival checks after a second. In Update, arriving within 5 units
 * picks the next index, stops the agent, plays the wait animation and schedules changeTargetNow
 * two seconds later. changeTargetNow resumes travel and turns the checks back on after two more
 * seconds. The startUpdate and canUpdate flags make sure each arrival is handled once per leg.
 */
using UnityEngine;

public class SimplePetroling : MonoBehaviour {

    GameObject[] target;
    NavMeshAgent nav;
    Vector3 targetPos;
    int pos;

    bool canUpdate,startUpdate;
    int nextTarget;
     Animator anim;
	// Use this for initialization
	void Start () {

        anim = GetComponent<Animator>();
        anim.SetBool("canWalk", true);
        canUpdate = true;
        startUpdate = false;
        nav = GetComponent<NavMeshAgent>();
        target = GameObject.FindGameObjectsWithTag("EnemyTarget");

        pos = Random.Range(0, target.Length);
        targetPos = target[pos].transform.position; 
        print("StartingPos" + target[pos].name);

        transform.LookAt(targetPos);
        nav.destination = targetPos;
        
        // Update does nothing until StartUpdate runs, so the first arrival check comes a second
        // after the destination is set.
        Invoke("StartUpdate", 1f);

        
	}

    void StartUpdate()
    {
        startUpdate = true;
    }

	// Update is called once per frame
	void Update () {

       
        if (startUpdate)
        {
            if (canUpdate)
            {
                if (nav.enabled)
                {
                    if (nav.remainingDistance <5)
                    {
                        AssignNewPos();
                        canUpdate = false;
                        startUpdate = false;
                        nav.Stop(true);
                        anim.SetTrigger("canWait");
                        Invoke("changeTargetNow", 2f);
                    }
                    
                }
            }
        }
	}

    void changeTargetNow()
    {
        canUpdate = true;
        nav.Resume();
        nav.destination = target[nextTarget].transform.position;
        Invoke("StartUpdate", 2f);
        
    }

    void AssignNewPos()
    {
        // Example with four targets: if pos is 2 and the draw is 2, nextTarget becomes 3, and if
        // pos is 3 and the draw is 3, it wraps to 0, so the next target differs from the current
        // one whenever there are at least two.
        nextTarget = Random.Range(0, target.Length);
        print("PreviousPos" + target[pos].name);
        print("NextPos" + target[nextTarget].name);
        if (pos == nextTarget)
        {
            nextTarget = nextTarget + 1;
            // The wrap keeps the index in range; with one target it stays at 0.
            nextTarget = nextTarget % target.Length;
            pos = nextTarget;
            print("AfterInc" + target[pos].name);
        }
        else if (pos != nextTarget)
        {
            print("NormalNex" +target[pos].name);
            pos = nextTarget;
        }
    }
}
