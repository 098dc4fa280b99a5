/*
 * Sets up the level grid of one mission. On Start it makes sure per-level completion flags exist,
 * unlocks as many buttons as MissionController reports for the mission, and for mission 2 marks
 * completed levels. It also tracks which of three rotating panels is shown and moves the pressed
 * highlight between buttons.
 */
using UnityEngine;

public class LevelsUIController : MonoBehaviour {
	
	public GameObject mission_1_panel_1;
	public GameObject mission_1_panel_2;
	public GameObject mission_1_panel_3;
	
	private int panelCounter;
	
	public Texture UnlockLevelImg;
	
	public GameObject[] LevelBtnPressedArray;
	public GameObject[] LevelBtnArray;

    public GameObject[] completed_sprite;


    void Start () {
        set_player_prefs();
		panelCounter = 1;
		UpdateLevelsToUnlocked();
        completed_sprite_texture();
	
	}

    public void set_player_prefs()
    {
        // Creates random_level_0 to random_level_14 with 0 only where the key is missing, so saved
        // values are kept.
        for (int i = 0; i < 15;i++ )
        {
            if (!PlayerPrefs.HasKey("random_level_" + i.ToString()))
            {
                PlayerPrefs.SetInt("random_level_" + i.ToString(), 0);
            }
        }
    }

    public void completed_sprite_texture()
    {
        if (Singleton<MissionController>.Instance.selectedMission == 2)
        {
            for (int i = 0; i < 15; i++)
            {
                Debug.Log("Random Level is"+i+" "+PlayerPrefs.GetInt("random_level_" + i.ToString()));
                // A flag of 1 shows that level's completed sprite, so completed_sprite needs at
                // least 15 entries.
                if (PlayerPrefs.GetInt("random_level_" + i.ToString())==1)
                {
                    completed_sprite[i].SetActive(true);
                }
            }
        }
    }
	public void DisableAllPressedImg()
	{
		for(int i = 0; i<LevelBtnPressedArray.Length;i++)
		{
			LevelBtnPressedArray[i].SetActive(false );
		}
	}
	
	public void ShowSelectedLevel(int imgSelectedIndex)
	{
		
		DisableAllPressedImg();
		LevelBtnArray[imgSelectedIndex].GetComponent<UITexture>().mainTexture= UnlockLevelImg;
		LevelBtnPressedArray[imgSelectedIndex].SetActive(true);
		
	}
	
	private void UpdateLevelsToUnlocked()
	{
		Debug.Log("TotalLevelsToUnlock " + Singleton<MissionController>.Instance.selectedMission);
		int TotalLevelsToUnlock = Singleton<MissionController>.Instance.GetTotalLevelsUnlockedOfSelectedMission();
		
		
		Debug.Log("TotalLevelsToUnlock " + TotalLevelsToUnlock);
		
		// The first N buttons get the unlocked texture and their parent's BoxCollider enabled; for
		// example, 4 unlocked levels enables indices 0 to 3. LevelBtnArray must hold at least N
		// entries.
		for(int i=0; i<TotalLevelsToUnlock; i++)
		{
			LevelBtnArray[i].GetComponent<UITexture>().mainTexture = UnlockLevelImg;
			LevelBtnArray[i].gameObject.transform.parent.GetComponent<BoxCollider>().enabled = true;
		}
	}
	
	public void RightArrowClickUpdatePanelCounterValue () {
		// panelCounter stays within 1 to 3.
		if(panelCounter != 3)
			panelCounter++;
		
	}
	
	public void LeftArrowClickUpdatePanelCounterValue () {
		if(panelCounter != 1)
			panelCounter--;
	}
		
	public void UpdatePanel()
	{
		// The counter moves one step at a time, so only neighbouring panels are hidden: panel 1
		// hides 2, panel 3 hides 2, and panel 2 hides both.
		if(panelCounter == 1)
		{
			ShowPanel(mission_1_panel_1);
			
			HidePanel(mission_1_panel_2);
		}else
		if(panelCounter == 2)
		{
			ShowPanel(mission_1_panel_2);
			HidePanel(mission_1_panel_1);
			HidePanel(mission_1_panel_3);
		}else
		if(panelCounter == 3)
		{
			ShowPanel(mission_1_panel_3);
			HidePanel(mission_1_panel_2);	
		}
		
	}
	
	private void ShowPanel(GameObject missionPanelObj)
	{
		missionPanelObj.SetActive(true);
		missionPanelObj.GetComponent<TweenRotation>().Play(true);
	}
	
	private void HidePanel(GameObject missionPanelObj)
	{
		missionPanelObj.SetActive(false);
		missionPanelObj.GetComponent<TweenRotation>().Play(false);
	}
}
