/*
 * Makes a civilian walk slowly to a fixed target and stop there. Ten seconds after Start,
 * followTarget sends the agent to the target position at speed 0.2, but only if the object is
 * tagged "Civil". Update then watches for arrival within 0.01 units, stops the agent and switches
 * to the looking animation.
 */
using UnityEngine;

public class VIPAI : MonoBehaviour {
    NavMeshAgent nav;
    int pos;
    public GameObject target;
    Vector3 targetPos;
    bool startUpdate;
    Animator anim;

	// Use this for initialization
	void Start () {

        nav = GetComponent<NavMeshAgent>();
        anim = GetComponent<Animator>();
        // The position is captured once, so the agent does not follow the target if it moves
        // later.
        targetPos = target.transform.position;

        Invoke("followTarget", 10f);
	}
	
	// Update is called once per frame
	void Update () {

             if (startUpdate)
             {
                 if (nav.enabled)
                 {
                     if (!nav.pathPending && nav.remainingDistance < 0.01f)
                     {
                         nav.Stop(true);
                         nav.speed = 0;
                         // Clearing startUpdate makes the arrival handling run only once.
                         startUpdate = false;
                         anim.SetBool("canLook", true);
                     }

                 }
             }
        
         
	}


    void followTarget()
    {
        if (tag.Equals("Civil"))
        {
            nav.destination = targetPos;
            nav.speed = 0.2f;
            transform.LookAt(targetPos);
            GetComponent<Animator>().SetBool("canWalk", true);
            startUpdate = true;
        }
    }
}
