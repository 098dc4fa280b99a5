using UnityEngine;

/// <summary>
/// Plays a level's sounds by clip name.
/// </summary>
public class GamePlaySoundHandler : MonoBehaviour {

	public AudioClip[] sounds;

	public void SoundToPlay(string soundName)
	{
		foreach(AudioClip clip in sounds)
		{
			if(clip.name == soundName)
			{
				GetComponent<AudioSource>().PlayOneShot(clip);
			}
		}
	}
}
