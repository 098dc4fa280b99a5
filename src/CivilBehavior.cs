/*
 * Handles civilians and VIPs being shot. Each response untags a target and sets its Animator
 * canDie. Two seconds later spreadBlood drops a blood prefab near this object. CivilResponse also
 * zeroes the agent speed and starts GameOver, which after 3 s plays the mission-failed sound and
 * asks the UI root to show the game-over screen; the idle and VIP responses end no game.
 */
using UnityEngine;
using System.Collections;

public class CivilBehavior : MonoBehaviour {
    public GameObject bloodOnGroung;

    private GameObject uI;
	// Use this for initialization
	void Start () {
        uI = GameObject.Find("UI Root");
    }
	
	// Update is called once per frame
	void Update () {
	      
	}
    public void IdlecivilResponse(GameObject cvil, GameObject Root)
    {
        // Unlike the other responses, this one untags Root rather than cvil and leaves the agent's
        // speed as it is.
        Root.gameObject.tag = "Untagged";
        Root.GetComponent<Animator>().SetBool("canDie", true);
        Invoke("spreadBlood", 2f);
    }
    public void CivilResponse(GameObject cvil, GameObject Root)
    {
        dieCivilion(cvil, Root);
    }

    public void VIPResponse(GameObject cvil,GameObject Root)
    {
        cvil.tag = "Untagged";
        Root.GetComponent<NavMeshAgent>().speed = 0;
        Root.GetComponent<Animator>().SetBool("canDie", true);
        Invoke("spreadBlood", 2f);
    }

    void dieCivilion(GameObject civil,GameObject rootObj)
    {
        civil.tag = "Untagged";
        rootObj.GetComponent<NavMeshAgent>().speed = 0;
        rootObj.GetComponent<Animator>().SetBool("canDie", true);
        Invoke("spreadBlood", 2f);
        StartCoroutine("GameOver");

    }
    void spreadBlood()
    {
        // The blood is placed 0.05 units toward -z from this object, not from the Root passed in.
        Vector3 bldPos = new Vector3(transform.position.x, transform.position.y, transform.position.z - 0.05f);
        Instantiate(bloodOnGroung, bldPos, transform.rotation);
    }

    IEnumerator GameOver()
    {
        yield return new WaitForSeconds(3f);
        GameObject.Find("SoundHandler").GetComponent<GamePlaySoundHandler>().SoundToPlay("missionFailed");
        // uI is looked up only once, in Start; if "UI Root" was absent then, the sound still plays
        // but no screen is shown.
        if (uI != null)
        {
            uI.SendMessage("showGameoverUI");
        }
    }
}
