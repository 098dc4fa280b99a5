using UnityEngine;

/// <summary>
/// The golden bullet's flight; while it flies, characters move in slow motion.
/// </summary>
public class golden_bullet_mover : MonoBehaviour {

	public static bool is_golden_bullet;
}
