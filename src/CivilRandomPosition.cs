/*
 * One second after start, spawns ReqCivils civilians, each a random Civilions/Civil prefab at a
 * random CivilBornPos point.
 */
using UnityEngine;
using System.Collections;

public class CivilRandomPosition : MonoBehaviour {

    public GameObject[] bornPos;
    public int ReqCivils;
    public int civilsInStock;
	void Start () {
        bornPos = GameObject.FindGameObjectsWithTag("CivilBornPos");
        StartCoroutine("bornCivil");
	}
    IEnumerator bornCivil()
    {
        yield return new WaitForSeconds(1f);
        for (int i = 0; i < ReqCivils; i++)
    {
        // Integer Random.Range excludes its upper bound, so the +1 lets Civil1 through
        // Civil(civilsInStock) all be chosen.
        Instantiate(Resources.Load("Civilions/Civil" + Random.Range(1, civilsInStock + 1)), bornPos[Random.Range(0, bornPos.Length)].transform.position, transform.rotation);
    }
    }
	// Update is called once per frame
	void Update () {
	    
	}
}
