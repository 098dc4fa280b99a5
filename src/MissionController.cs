using UnityEngine;

/// <summary>
/// Keeps the chosen mission and level, and how many levels of a mission are unlocked.
/// </summary>
public class MissionController : Singleton<MissionController> {

	public int selectedMission;
	public int selectedLevel;
	const int levelsPerMission = 15;

	/// <summary>
	/// Picks mission 1, level 1 when nothing is chosen yet.
	/// </summary>
	public void Initialize()
	{
		if(selectedMission == 0)
		{
			selectedMission = 1;
			selectedLevel = 1;
		}
	}

	public int GetTotalLevelsUnlockedOfSelectedMission()
	{
		return System.Math.Min(PlayerPrefs.GetInt("unlockedLevelsOfMission" + selectedMission, 1), levelsPerMission);
	}

	public void UnLockedNextLevel()
	{
		string key = "unlockedLevelsOfMission" + selectedMission;
		PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key, 1) + 1);
	}

	/// <summary>
	/// Both missions are open from the start.
	/// </summary>
	public int GetTotalUnlockedMissions()
	{
		return 2;
	}
}
