using UnityEngine;

/// <summary>
/// Delays the bomber: SuiciderType2Enemy is enabled only after 14 seconds.
/// </summary>
public class TerrorisMove : MonoBehaviour {
	// Use this for initialization
	void Start () {
        Invoke("canPlaceBomb", 14f);
	}
	
	// Update is called once per frame
	void Update () {
	}

    void canPlaceBomb()
    {
        // An enemy no longer tagged "Enemy" by then stays idle.
        if (gameObject.tag.Equals("Enemy"))
        {
            GetComponent<Animator>().SetBool("canWalk", true);
            GetComponent<SuiciderType2Enemy>().enabled = true;
        }
    }
}
