using UnityEngine;

/// <summary>
/// Mission button handler: selects the mission and swaps the choice for its level grid.
/// </summary>
public class MissionClick : MonoBehaviour {

	public int MissionNumber;
	public GameObject missionChoice;
	public GameObject missionSubScreen;

	public void MissionClicked()
	{
		Singleton<MissionController>.Instance.selectedMission = MissionNumber;
		missionChoice.SetActive(false);
		missionSubScreen.SetActive(true);
	}
}
