/*
 * Handles a click on one level button of the mission map. It parses the level number from
 * LevelNumber, stores it in MissionController, fills the shared description panel with that
 * level's heading, text and reward, and marks the button as pressed through the city's
 * LevelsUIController. For mission 1 it then compares the current gun's saved zoom, stability and
 * clip size with the level's recommendations. It sets a check or exclamation sprite for each stat
 * and shows a warning when any stat falls short.
 */
using UnityEngine;

public class LevelClick : MonoBehaviour {

	private GameObject level_heading_lbl;
	private GameObject level_des_lbl;
    
    private GameObject reward_coins;
	public GameObject Level_Des_Panel;
	private LevelsUIController levelUIControllerInstance;
    
    /// <summary>
    /// Counts how often this button filled the description panel; the count is only logged.
    /// </summary>
    int counter ;
    public string levelHeading=string.Empty;
    public string levelDes=string.Empty;
    public string LevelNumber = string.Empty;
    public string RewardCoins=string.Empty;

    private GameObject warning;

    private GameObject zoom_CheckBox;
    private GameObject stability_CheckBox;
    private GameObject clipsize_Checkbox;
    /// <summary>
    /// Static, so the most recent check sets one value shared by every LevelClick instance.
    /// </summary>
    public static bool check_warning;
	void Start () {
        counter = 0;
		// The level grid is found by the name "City_" plus the selected mission number, for
		// example "City_2".
		levelUIControllerInstance = (GameObject.Find("City_" + (Singleton<MissionController>.Instance.selectedMission))).GetComponent<LevelsUIController>();
		Level_Des_Panel = GameObject.Find("LevelsDescription_Panel").gameObject;
		level_heading_lbl = GameObject.Find("Level_Heading_Lbl").gameObject;
		level_des_lbl = GameObject.Find("Level_Des_Lbl").gameObject;
        reward_coins = GameObject.Find("RewardCoins").gameObject;
		// The description panel starts fully transparent and becomes visible once
		// AssignLevelDescription sets alpha to 1.
		Level_Des_Panel.GetComponent<UIPanel>().alpha=0f;

        warning = GameObject.Find("Warning");
        zoom_CheckBox = GameObject.Find("Zoom_CheckBox");
        stability_CheckBox = GameObject.Find("Stability_CheckBox");
        clipsize_Checkbox = GameObject.Find("ClipSize_CheckBox");
	}

	public void LevelClicked()
	{
        //-----Mission 1-----//
		if(Singleton<MissionController>.Instance.selectedMission == 1){

            string[] stringSeparators = new string[] { "_" };
            // The part after the first "_" is parsed as the level number. Convert.ToInt32 throws
            // if that part is not numeric, and a LevelNumber without "_" throws
            // IndexOutOfRangeException.
            string[] tokens = LevelNumber.Split(stringSeparators,System.StringSplitOptions.None);

            PlayerPrefs.SetString("CurrentLevelClicked", LevelNumber);
            Singleton<MissionController>.Instance.selectedLevel = System.Convert.ToInt32(tokens[1]);

			AssignLevelDescription();
			levelUIControllerInstance.DisableAllPressedImg();
            int level_number = Singleton<MissionController>.Instance.selectedLevel;
            // Levels count from 1 and the pressed-image array from 0, so level 3 lights entry 2.
            level_number--;
           
            levelUIControllerInstance.LevelBtnPressedArray[level_number].gameObject.SetActive(true);
			CheckRecommendations();
            
		}else
        //-----Mission 2-----//
            if (Singleton<MissionController>.Instance.selectedMission == 2)
            {

            string[] stringSeparators = new string[] { "_" };
            string[] tokens = LevelNumber.Split(stringSeparators,System.StringSplitOptions.None);

            PlayerPrefs.SetString("CurrentLevelClicked", LevelNumber);
            // Mission 2 levels are offset by 15 when looking up descriptions. For example, a
            // number part of "3" gives level 18, and 18 minus 16 lights entry 2.
            Singleton<MissionController>.Instance.selectedLevel = System.Convert.ToInt32(tokens[1])+15;
            
            AssignLevelDescription();
            levelUIControllerInstance.DisableAllPressedImg();
            int level_number= Singleton<MissionController>.Instance.selectedLevel;
            Debug.Log("level_number  IS" + level_number);
            level_number= level_number - 16;
            Debug.Log("After - LEVEL NUM IS" + level_number);
            levelUIControllerInstance.LevelBtnPressedArray[level_number].gameObject.SetActive(true);
            // Mission 2 skips the stat check and instead hides the object tagged "RecomPanel".
            // FindGameObjectWithTag only returns active objects.
            if ((GameObject.FindGameObjectWithTag("RecomPanel")) != null)
            {
                recom_panel = GameObject.FindGameObjectWithTag("RecomPanel");
                recom_panel.SetActive(false);
            }
		}
	}
    /// <summary>
    /// A stat below its recommendation gets the exclamation sprite and sets check_warning. An equal
    /// or higher value counts as met, so zoom 5 against 5 shows the check icon.
    /// </summary>
    private void CheckRecommendations()
    {
        DescriptionModel desc = Singleton<DescriptionController>.Instance.getDescModel(Singleton<MissionController>.Instance.selectedLevel);
        check_warning = false;
        //---zoom---//
        if (Singleton<WeaponsController>.Instance.GetGunModel().GetGunZoom() < desc.zoom_recommended)
        {
            check_warning = true;
            zoom_CheckBox.GetComponent<UISprite>().spriteName = "exclamation_icon";

        }
        else
        {
            zoom_CheckBox.GetComponent<UISprite>().spriteName = "check_icon";

        }

        //---stability---//
        if (Singleton<WeaponsController>.Instance.GetGunModel().GetGunStability() < desc.stability_recommended)
        {
            check_warning = true;
            stability_CheckBox.GetComponent<UISprite>().spriteName = "exclamation_icon";
        }
        else
        {
            stability_CheckBox.GetComponent<UISprite>().spriteName = "check_icon";
            Debug.Log("stability alert NOT show ");
        }

        //---clip---//
        if (Singleton<WeaponsController>.Instance.GetGunModel().GetGunClipSize() < desc.clipsize_recommended)
        {
            check_warning = true;
            clipsize_Checkbox.GetComponent<UISprite>().spriteName = "exclamation_icon";
        }
        else
        {
            clipsize_Checkbox.GetComponent<UISprite>().spriteName = "check_icon";
        }

        if (check_warning)
        {
            warning.SetActive(true);
        }
        else
        {
            warning.SetActive(false);
        }
    }

    public GameObject recom_panel;
	private void AssignLevelDescription()
	{
		// The description is looked up by selectedLevel, so LevelClicked sets the level before
		// calling this.
		DescriptionModel desc = Singleton<DescriptionController>.Instance.getDescModel(Singleton<MissionController>.Instance.selectedLevel);
        counter++;
        Debug.Log("COUNTER IS "+counter);
		Level_Des_Panel.GetComponent<UIPanel>().alpha=1f;
        Debug.Log("" + desc.heading);
		level_heading_lbl.GetComponent<UILabel>().text = desc.heading;
		level_des_lbl.GetComponent<UILabel>().text = desc.desc;

        // Mission 2 shows the most-wanted score as reward, mission 1 the first-attempt score.
        //---score of all---//
        if (Singleton<MissionController>.Instance.selectedMission == 2)
        {
            reward_coins.GetComponent<UILabel>().text = desc.most_wanted_score.ToString();
        }else
         if (Singleton<MissionController>.Instance.selectedMission == 1)
        {
            reward_coins.GetComponent<UILabel>().text = desc.first_attempt_score.ToString();
        }

	}

}
