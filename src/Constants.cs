using UnityEngine;

public class Constants {

	/// <summary>
	/// Music is on until the player turns it off.
	/// </summary>
	public static bool isMusicOn()
	{
		return PlayerPrefs.GetInt("MusicStatus", 1) == 1;
	}
}
