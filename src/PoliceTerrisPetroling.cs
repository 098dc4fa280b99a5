/*
 * Moves an agent between random positions tagged "TerrisPos", pausing with an alert animation at
 * each one, and can also run a loop of crouching and standing to fire. Start sets the first
 * destination and polls changeDestination every second. An arrival within 5 units stops the agent
 * and schedules mayWalk a second later, which restarts it toward another random position. canHide
 * and canStand schedule each other through Invoke, and each one resizes the box collider to match
 * the pose; cancelAll breaks that loop. StopchangeDestination turns the agent to the camera and
 * ends the patrol polling.
 */
using UnityEngine;

public class PoliceTerrisPetroling : MonoBehaviour {
    GameObject[] positionObjects;
    NavMeshAgent agent;
    Animator anim;
    BoxCollider boxCollider;
    public GameObject muzzle;
	// Use this for initialization
	void Start () {
	    boxCollider = (BoxCollider)collider;
        anim = GetComponent<Animator>();
        agent = GetComponent<NavMeshAgent>();
        positionObjects = GameObject.FindGameObjectsWithTag("TerrisPos");
        // Random.Range with int arguments excludes the upper bound, so every tagged position can
        // be chosen; if none are tagged, indexing the empty array throws.
        agent.destination = positionObjects[Random.Range(0, positionObjects.Length)].transform.position;



        InvokeRepeating("changeDestination", 0f, 1f);
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void canHide()
    {
        anim.SetBool("CanHide", true);
        muzzle.SetActive(true);
        boxCollider.center = new Vector3(0, 2.06f, 0);
        boxCollider.size = new Vector3(1.77f, 4.14f, 1.46f);
        int val = Random.Range(1, 4);
        // val is 1 to 3, so the agent stands again 3 to 5 seconds later.
        Invoke("canStand", val + 2);
    }
    void canStand()
    {
        muzzle.SetActive(true);
        anim.SetBool("CanHide", false);
        boxCollider.center = new Vector3(0, 3.46f, 0);
        boxCollider.size = new Vector3(1.77f, 8.02f, 1.46f);
        anim.SetTrigger("canStandFire");
        int val = Random.Range(1, 4);
        Invoke("canHide", val + 2);
    }

    public void cancelAll()
    {
      CancelInvoke("canStand");
      CancelInvoke("canHide");
    }

    void changeDestination()
    {
        // The pathPending check keeps a destination whose path is still being computed from
        // counting as reached.
        if (!agent.pathPending && agent.remainingDistance < 5)
        {
            agent.Stop(true);
            agent.speed = 0;
            anim.SetTrigger("canAlert");
            if (agent.enabled)
            {
                Invoke("mayWalk", 1f);
            }
        }
    }

    void mayWalk()
    {
        agent.speed = 5;
        agent.Resume();
        agent.destination = positionObjects[Random.Range(0, positionObjects.Length)].transform.position;
    }

    public void StopchangeDestination()
    {
        gameObject.transform.LookAt(Camera.main.transform.position);
        agent.speed = 0;
        CancelInvoke("changeDestination");
        CancelInvoke("mayWalk");

    }
}
