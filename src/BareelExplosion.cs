using UnityEngine;

/// <summary>
/// The bomber's explosion effect, enabled when he blows up. The effect itself is art, so this is
/// a blank placeholder.
/// </summary>
public class BareelExplosion : MonoBehaviour {
}
