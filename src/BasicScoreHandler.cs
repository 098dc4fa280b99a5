using UnityEngine;

/// <summary>
/// Counts the headshots of the level being played.
/// </summary>
public class BasicScoreHandler : Singleton<BasicScoreHandler> {

	public int headShoot;

	public void restAllTemp()
	{
		headShoot = 0;
	}
}
