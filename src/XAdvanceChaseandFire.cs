/*
 * Runs a cycle of dashing to cover, firing and running off. LocateLocation picks a random cover
 * position by scene ("hidePos" in scene_basement, "XhidePos" in scene_Interogative), sends the
 * agent at speed 15 and polls changeDestination every second. Within 5 units of cover the agent
 * faces the camera, stops and crouches. canStand follows 3 to 5 seconds later, then AgainRun sends
 * the agent to a random "fakehidePos", and arriving there restarts LocateLocation. speedZero
 * disables the agent, and the movement steps check agent.enabled.
 */
using UnityEngine;

public class XAdvanceChaseandFire : MonoBehaviour {
    GameObject[] positionObjects;
    GameObject[] fakepositionObjects;
    NavMeshAgent agent;
    Animator anim;
    public GameObject muzzle;
    int randNum;
    BoxCollider boxCollider;

    // Use this for initialization
    void Start()
    {
        LocateLocation();
    }

    void LocateLocation()
    {
        boxCollider = (BoxCollider)collider;
        anim = GetComponent<Animator>();
        agent = GetComponent<NavMeshAgent>();
        agent.speed = 15;
        // In any other scene neither branch runs, so positionObjects keeps its earlier value,
        // which on the first call is null.
        if (Application.loadedLevelName.Equals("scene_basement"))
        {
            positionObjects = GameObject.FindGameObjectsWithTag("hidePos");
        }
        else if(Application.loadedLevelName.Equals("scene_Interogative"))
        {
            positionObjects = GameObject.FindGameObjectsWithTag("XhidePos");
        }
        fakepositionObjects = GameObject.FindGameObjectsWithTag("fakehidePos");
        gameObject.transform.LookAt(Camera.main.transform.position);
        agent.destination = positionObjects[Random.Range(0, positionObjects.Length)].transform.position;

        InvokeRepeating("changeDestination",1f, 1f);
    }

    void Update()
    {
    }

    void canHide()
    {
        anim.SetBool("CanHide",true);
        muzzle.SetActive(true);
        boxCollider.center = new Vector3(0, 2.06f, 0);
        boxCollider.size = new Vector3(1.77f, 4.14f, 1.46f);
        int val = Random.Range(1, 4);
        Invoke("canStand",val + 2);
    }
    void canStand()
    {
        muzzle.SetActive(true);
        anim.SetBool("CanHide", false);
        boxCollider.center = new Vector3(0, 3.46f, 0);
        boxCollider.size = new Vector3(1.77f, 8.02f, 1.46f);
        anim.SetTrigger("canStandFire");
        // canStand does not schedule canHide; it ends the firing pose at once through
        // canCelEverything.
        canCelEverything();
    }

    void canCelEverything()
    {
        // The muzzle goes off in the same frame canStand turned it on, and the run to a fake
        // position starts a second later.
        muzzle.SetActive(false);
        cancelAll();
        StopchangeDestination();
        Invoke("AgainRun", 1f);
    }

    public void speedZero()
    {
        agent.speed = 0;
        agent.Stop(true);
        agent.enabled = false;
        CancelInvoke("back2Target");
    }

    void AgainRun()
    {
        if (agent.enabled)
        {

            Vector3 dest = fakepositionObjects[Random.Range(0, fakepositionObjects.Length)].transform.position;
            agent.speed = 15;
            agent.Resume();
            agent.destination = dest;
            anim.SetBool("RunAgain", true);
            // Polls every second from now; back2Target cancels itself on arrival within 5 units
            // and restarts the cycle a second later.
            InvokeRepeating("back2Target", 0f, 1f);
        }
    }

    void back2Target()
    {
        if (agent.enabled)
        {
            if (!agent.pathPending && agent.remainingDistance < 5)
            {
                CancelInvoke("back2Target");
                Invoke("LocateLocation", 1f);
            }
        }
    }

    void changeDestination()
    {
        if (agent.enabled)
        {
            if (agent.remainingDistance < 5)
            {
                gameObject.transform.LookAt(Camera.main.transform.position);
                agent.Stop(true);
                agent.speed = 0;
                canHide();

                // Polling stops after the first arrival so canHide runs once per approach;
                // LocateLocation starts it again.
                CancelInvoke("changeDestination");
            }
        }
    }

    void mayWalk()
    {
        agent.speed = 5;
        agent.Stop(false);
    }

    public void cancelAll()
    {
        CancelInvoke("canStand");
        CancelInvoke("canHide");
    }

    public void StopchangeDestination()
    {
        CancelInvoke("changeDestination");
        CancelInvoke("mayWalk");
    }
}
