using UnityEngine;

/// <summary>
/// Chooses which of the two uniforms the terrorist wears.
/// </summary>
public class ReplaceTerroristMaterial : MonoBehaviour {

	public int randomTexture;

	void Awake ()
	{
		randomTexture = Random.Range(0, 2);
	}
}
