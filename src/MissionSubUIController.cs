/*
 * Builds the level-select screen for the mission number held by MissionController. It loads a city
 * prefab named after that number and forwards arrow clicks to that prefab's LevelsUIController.
 * Next shows an interstitial, then gates the start on energy: zero opens a refill panel, otherwise
 * the level name saved under CurrentLevelClicked becomes a scene build index. Mission 1 may first
 * show a recommendation popup, and loadLevelAfterRecomPop then resumes the same loading steps.
 */
using UnityEngine;

public class MissionSubUIController : MonoBehaviour {
	LevelsUIController levelsUIControllerInstance;
	
	public GameObject TimerLbl;
	public GameObject LevelStartBtn;
	public GameObject energy_Panel;
	public GameObject loading_Panel;
	public GameObject recom_popup;
	
	// Use this for initialization
	void Start () 
	{
		
		InitializeCityMissions();
		
	}
	
	// Update is called once per frame
	void Update () 
	{	
		// GetKey is true on every frame the key is held, so LoadLevel can be requested repeatedly
		// until the scene changes.
		if(Input.GetKey(KeyCode.Escape)==true)
		{
			
			Application.LoadLevel("MissionSelection");
		}
	}
	
	void InitializeCityMissions()
	{
		
		int levelNumber=Singleton <MissionController>.Instance.selectedMission;
		Debug.Log("levelNumber "+levelNumber);
		
		// For mission 2 this loads UIPrefab/City_2. If no such prefab exists, Resources.Load
		// returns null and Instantiate throws.
		GameObject City_Select_Prefab=Instantiate(Resources.Load("UIPrefab/City_"+levelNumber)) as GameObject;
		City_Select_Prefab.transform.parent=gameObject.transform;
		City_Select_Prefab.transform.localScale=Vector3.one;
		City_Select_Prefab.transform.localPosition=Vector3.zero;
		City_Select_Prefab.name="City_"+levelNumber;
		levelsUIControllerInstance=City_Select_Prefab.GetComponent<LevelsUIController>();
	}
	
	public void LeftArrowClicked()
	{
		// The counter changes first so that UpdatePanel redraws with the new value.
		levelsUIControllerInstance.LeftArrowClickUpdatePanelCounterValue();
		levelsUIControllerInstance.UpdatePanel();
	}
	
	public void RightArrowClicked()
	{
		levelsUIControllerInstance.RightArrowClickUpdatePanelCounterValue();
		levelsUIControllerInstance.UpdatePanel();
	}
	public void BackBtnClicked()
	{
		Application.LoadLevel("MissionSelection");
	}
	public void NextBtnClicked()
	{
		GameObject GO=GameObject.FindGameObjectWithTag("Ads");	
		if(GO !=null)
		{
			GO.SendMessage("HideBanner");
			GO.SendMessage("ShowInterstitial");
			
		}
		EnergyCount();
	}
	
	public void loadLevelAfterRecomPop(){
		energy_Panel.GetComponent<EnergyUI>().UpdateEnergyLevel();
		loading_Panel.SetActive(true);
		levelToLoad(PlayerPrefs.GetString("CurrentLevelClicked"));

		
	}
	
	void EnergyCount()
	{
		
		
		if(EnergyHandler.GetEnergy()==0)
		{
			InitializeEnergyPanel();
		}
		else
		{
			// Missions 1 and 2 are separate checks; any other mission number loads nothing.
			if(Singleton <MissionController>.Instance.selectedMission==1){
			
			Debug.Log("energy "+EnergyHandler.GetEnergy());
			
			Debug.Log("Name "+PlayerPrefs.GetString("CurrentLevelClicked","NO VALUE ASSGn"));
				
				// When the warning flag is set, the level load waits for the popup instead of
				// running here.
				if(LevelClick.check_warning == true)
				{  
					recom_popup.SetActive(true);
					recom_popup.GetComponent<RecommendationUIController>().WarningRecommendation ();
				}
				else
				{
					energy_Panel.GetComponent<EnergyUI>().UpdateEnergyLevel();
					loading_Panel.SetActive(true);
					levelToLoad(PlayerPrefs.GetString("CurrentLevelClicked"));
				}
			}
			if(Singleton <MissionController>.Instance.selectedMission==2){
				energy_Panel.GetComponent<EnergyUI>().UpdateEnergyLevel();
				Debug.Log("energy "+EnergyHandler.GetEnergy());
				Debug.Log("Name "+PlayerPrefs.GetString("CurrentLevelClicked","NO VALUE ASSGn"));
				loading_Panel.SetActive(true);
				wnated_levelToLoad(PlayerPrefs.GetString("CurrentLevelClicked"));
				
			}
		}
	}
	
	
	void levelToLoad(string level)
	{
		
		// Takes the integer after the first underscore: a name such as Level_4 gives 4 and loads
		// build index 7. A name without an underscore or without a number there throws.
		string[] tokens  =  level.Split('_');
		Debug.Log(" LEVEL IS"+int.Parse(tokens[1]));
		Application.LoadLevel(3+int.Parse(tokens[1]));
		
	}
	void wnated_levelToLoad(string level)
	{
		
		string[] tokens  =  level.Split('_');
		Debug.Log(" LEVEL IS"+int.Parse(tokens[1]));
		// Mission 2 uses an offset of 18, so Level_4 loads build index 22.
		Application.LoadLevel(18+int.Parse(tokens[1]));
		
	}
	
	
	void InitializeEnergyPanel()
	{
		GameObject InsufficientEnergy_Panel_Prefab=Instantiate(Resources.Load("UIPrefab/EnergyRefill_Panel")) as GameObject;
		InsufficientEnergy_Panel_Prefab.transform.parent=gameObject.transform;
		InsufficientEnergy_Panel_Prefab.transform.localScale=Vector3.one;
	}
	
}
