/*
 * Walks the agent between randomly picked objects tagged CivillionTarget. Within 0.3 units of one,
 * it picks a different target, halts with a wait trigger, resumes after 2 seconds and re-arms the
 * arrival check 2 seconds later.
 */
using UnityEngine;

public class CivillionAI : MonoBehaviour {

	GameObject[] target;
	NavMeshAgent nav;
	Vector3 targetPos;
	int pos;
	bool canUpdate;
	bool startUpdate;
	int nextTarget;

	Animator anim;

	void Start () {

		anim = GetComponent<Animator> ();
		anim.SetBool ("canWalk", true);

		canUpdate = true;
		startUpdate = false;

		nav = GetComponent<NavMeshAgent> ();
		target = GameObject.FindGameObjectsWithTag ("CivillionTarget");
		pos = Random.Range (0, target.Length);
		targetPos = target [pos].transform.position;
		transform.LookAt (targetPos);
		nav.destination = targetPos;

		Invoke ("StartUpdate", 1f);
	}

	void StartUpdate() {
		startUpdate = true;
	}

	void Update () {

		if (startUpdate && canUpdate && nav.enabled &&nav.remainingDistance < 0.3) {

			AssignNewPos ();
			canUpdate = false;
			// Set again only by the delayed StartUpdate, so the check ignores the first moments of
			// each new leg.
			startUpdate = false;
			nav.Stop (true);
			anim.SetTrigger ("canWait");
			Invoke ("changeTargetNow", 2f);
		
		}
	}

	void changeTargetNow () {
		canUpdate = true;
		nav.Resume ();
		nav.destination = target [nextTarget].transform.position;
		Invoke ("StartUpdate", 2f);
	}

	void AssignNewPos() {
		nextTarget = Random.Range (0, target.Length);

		// A repeated roll moves to the next index with wraparound: with three targets, pos 2 and
		// roll 2 give 0.
		if (pos == nextTarget) {
			nextTarget ++;
			nextTarget = nextTarget % target.Length;
			pos = nextTarget;
		} else if (pos != nextTarget) {
			pos = nextTarget;
		}
	}
}
