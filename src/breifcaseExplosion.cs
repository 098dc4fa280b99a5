using UnityEngine;

/// <summary>
/// The briefcase bomb's explosion effect, enabled when it goes off. The effect itself is art, so
/// this is a blank placeholder.
/// </summary>
public class breifcaseExplosion : MonoBehaviour {
}
