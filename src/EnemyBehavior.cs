using UnityEngine;

/// <summary>
/// An enemy's state: whether it has been shot dead.
/// </summary>
public class EnemyBehavior : MonoBehaviour {

	public bool isDied;
}
