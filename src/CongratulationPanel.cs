using UnityEngine;

/// <summary>
/// The reward panel's gem and coin icons and labels.
/// </summary>
public class CongratulationPanel : MonoBehaviour {

	public GameObject jem;
	public GameObject coin;
	public GameObject jem_lbl;
	public GameObject coin_lbl;
}
