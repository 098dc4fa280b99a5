/*
 * Moves a car onto a second path when its Target collider enters this trigger. On that entry the
 * trigger turns its own BoxCollider off, so later entries are ignored, and makes the car's body
 * kinematic. It then waits 5 s if the car's hoMove allows waiting, or 1 s otherwise. ResetValue
 * hands the parent's hoMove RuntimePath2, rewinds it to point 0 and starts it moving.
 */
using UnityEngine;
using System.Collections;

public class CollisionHandler : MonoBehaviour {
    public SWS.PathManager RuntimePath2;
    GameObject car;

    void OnCollisionEnter(Collision collision)
    {
    }

	void OnTriggerEnter(Collider collision)
    {
        if(collision.gameObject.tag == "Target")
        {
            car = collision.gameObject;
            // The tagged collider is on a child; the hoMove script is read from its parent
            // transform.
            print("STATUS OF CAR" + car.transform.parent.GetComponent<hoMove>().canCarWait);
            if (car.transform.parent.GetComponent<hoMove>().canCarWait)
            {
                gameObject.GetComponent<BoxCollider>().enabled = false;
                collision.gameObject.GetComponent<Rigidbody>().isKinematic = true;
                Debug.Log("oncollis" + collision.gameObject.tag);
                StartCoroutine(TargetMoveToNextPath(collision.gameObject));
            }
            else
            {
                print("it must Speed up" );
                gameObject.GetComponent<BoxCollider>().enabled = false;
                collision.gameObject.GetComponent<Rigidbody>().isKinematic = true;
                StartCoroutine(ImmidiateTargetMoveToNextPath(collision.gameObject));
       }
            
        }
    }

    IEnumerator ImmidiateTargetMoveToNextPath(GameObject Target)
    {
        yield return new WaitForSeconds(1f);
        ResetValue(Target);
    }
    IEnumerator TargetMoveToNextPath(GameObject Target)
    {
        yield return new WaitForSeconds(5f);
        ResetValue(Target);

    }

    void ResetValue(GameObject Target)
    {
        // The car may have been destroyed during the wait, so a null target is skipped.
        if (Target != null)
        {
            Target.transform.parent.GetComponent<hoMove>().pathContainer = RuntimePath2;
            Target.transform.parent.GetComponent<hoMove>().currentPoint = 0;
            Target.transform.parent.GetComponent<hoMove>().StartMove();
        }
    }
}
