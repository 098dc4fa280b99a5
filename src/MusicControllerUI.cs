using UnityEngine;

/// <summary>
/// The menus' sound manager.
/// </summary>
public class MusicControllerUI : MonoBehaviour {

	public AudioClip btnClickSound;

	public void playBtnClickSound()
	{
		GetComponent<AudioSource>().PlayOneShot(btnClickSound);
	}
}
