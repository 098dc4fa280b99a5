/*
 * Drives the main menu scene. Start resets the quit flag, stores a first-run timestamp once,
 * initializes mission data, applies any saved ad-removal state, and uses delayed Invoke calls to
 * slide in the bottom bar and request a banner. Purchase results arrive through
 * OpenIABEventManager.uiCallBack, which is subscribed only while the menu is enabled, and they
 * unlock ad removal by writing PlayerPrefs. Escape toggles the quit panel, and the static
 * IsQuitPanelActive flag coordinates this with QuitUIController. Button handlers open store pages,
 * spawn the settings panel or load the gun selection scene.
 */
using UnityEngine;
using System;
public class MainMenuUIController : MonoBehaviour {

	public TweenPosition BottonBarTweener;
	/// <summary>
	/// Static, so it outlives the scene. Start resets it to false and QuitUIController.NoPressed
	/// clears it.
	/// </summary>
	public static bool IsQuitPanelActive = false;
	MusicControllerUI musicControllerInstance;
	/// <summary>
	/// Assigned in Start only when an object tagged InApp exists; removeAds reads it.
	/// </summary>
	OpenIABTest openIAB;
	public GameObject quitPanel;
	public GameObject RemoveAds;
	/// <summary>
	/// Static, so it survives scene reloads within the process: StartSession runs once per app run,
	/// while LogScreen runs on every Start.
	/// </summary>
	static bool is_analytics;
	public GoogleAnalyticsV3 ref_analytics;

	void OnEnable()
	{
		// Paired with the unsubscribe in OnDisable, so a disabled or destroyed menu receives no
		// purchase callbacks.
		OpenIABEventManager.uiCallBack += inAppSuccessCB;
	}

	void OnDisable()
	{
		OpenIABEventManager.uiCallBack -= inAppSuccessCB;
	}

	public void inAppSuccessCB(int id)
	{
		// Only id 0 is handled; any other id is ignored.
		switch (id) {
		case 0:
			{

				Debug.Log (" CB Succces removeAdds");
	
				AchievementUnlocked();
				
				InitializeCongratsPanel();
				
				// Written before UIRemoveAds, which reads the flag back, so the button greys out
				// at once.
				PlayerPrefs.SetInt("RemoveAdsStatus",1);
				PlayerPrefs.SetInt("CollectRewardIndex",0);
				UIRemoveAds();
				BottonBarTweener.transform.localPosition=new Vector3(0,-60,0);
				

				break;
			}
		}

	}


	public void MoreGamesPressed()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=SelleFen");
	}
		
	
	void AchievementUnlocked()
	{
	}

	public void Game1Pressed()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.sellefen.madmax.fury.racingfree");
	}

	public void Game2Pressed()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.sellefen.jungle.sniper.hunting3d");
	}
		
	void BottomBarPosChange()
	{
		if(PlayerPrefs.GetInt("RemoveAdsStatus")==1)
		{
		}
	}
	void InitializeCongratsPanel()
	{
		// Creates a new instance from Resources on each call and parents it under this menu; the
		// panel shows 2 gems and 200 coins.
		GameObject Congrats_Panel_Prefab=Instantiate(Resources.Load("UIPrefab/CongratulationPanel")) as GameObject;
		Congrats_Panel_Prefab.transform.parent=gameObject.transform;
		Congrats_Panel_Prefab.transform.localScale=Vector3.one;
		Congrats_Panel_Prefab.GetComponent<CongratulationPanel>().jem.SetActive(true);
		Congrats_Panel_Prefab.GetComponent<CongratulationPanel>().coin.SetActive(true);
		Congrats_Panel_Prefab.GetComponent<CongratulationPanel>().jem_lbl.GetComponent<UILabel>().text="2";
		Congrats_Panel_Prefab.GetComponent<CongratulationPanel>().coin_lbl.GetComponent<UILabel>().text="200";
		Congrats_Panel_Prefab.GetComponent<CongratulationPanel>().jem.transform.localPosition=new Vector3(115,-36,0);
		Congrats_Panel_Prefab.GetComponent<CongratulationPanel>().coin.transform.localPosition=new Vector3(-50,-36,0);

	}
	void UIRemoveAds()
	{
		Debug.Log ("remove ads call");
		// The default of 0 keeps the button active on a fresh install; only a stored 1 disables
		// the parent's collider and swaps the sprite.
		if(PlayerPrefs.GetInt ("RemoveAdsStatus",0)==1)
		{	
			RemoveAds.transform.parent.GetComponent<BoxCollider>().enabled=false;
			RemoveAds.GetComponent<UISprite>().spriteName="remove-ads-pressed";
			
		}
	}
	
	void Awake()
	{
		
	}
	// Use this for initialization
	void Start () 
	{
		IsQuitPanelActive = false;
		
		// Written only on the first run, so later launches keep the original value.
		if(!PlayerPrefs.HasKey("InitialTimeInSeconds"))
		{
			Debug.Log ("HasKey init");
			// Convert.ToInt32 rounds the double to the nearest integer.
			PlayerPrefs.SetInt("InitialTimeInSeconds",Convert.ToInt32(TimeInSeconds()));
		}
		Singleton <DescriptionController>.Instance.isCreated = true;
		print("ssssss"+Singleton <MissionController>.Instance.selectedMission);
		
		Singleton <MissionController>.Instance.Initialize();

		UIRemoveAds ();
		BottomBarPosChange();
		// Invoke looks the method up by name, so renaming ShowBottonBar or ShowBanner silently
		// breaks these delayed calls.
		Invoke("ShowBottonBar",0.2f);
		// Requires an object named SoundManager that carries MusicControllerUI; the button
		// handlers play click sounds through it.
		musicControllerInstance = GameObject.Find("SoundManager").GetComponent<MusicControllerUI>();
		
		GameObject GO = GameObject.FindGameObjectWithTag("InApp");
		
		if(GO!=null)
		{
			openIAB = GO.GetComponent<OpenIABTest>();
		}
		
		//ADDS
		Invoke("ShowBanner",4.3f);
		
		
		if(GameObject.FindGameObjectWithTag("Analytics") !=null)
			ref_analytics = GameObject.FindGameObjectWithTag("Analytics").GetComponent <GoogleAnalyticsV3>();
		
		if (ref_analytics!=null)
		{		
			// Lets do it once then
			if (!is_analytics)
			{
				is_analytics = true;
				ref_analytics.StartSession();
			}
			
			ref_analytics.LogScreen("Mainmenu");	
		}

	}

	void ShowBanner()
	{
		GameObject GO=GameObject.FindGameObjectWithTag("Ads");
		
		if(GO !=null)
		{	
			GO.SendMessage("ShowBanner");
		}
	}

	
	
	// Update is called once per frame
	void Update ()
	{
		// Each Escape press toggles once. The flag blocks toggling after Escape opens the panel,
		// and NoPressed clears it. QuitButtonClicked opens the panel without setting the flag, so
		// Escape can close it then.
		if(Input.GetKeyDown(KeyCode.Escape)==true && IsQuitPanelActive == false)
		{
			if(quitPanel.activeInHierarchy)
			{
				quitPanel.SetActive(false);
			}
			else
			{
				quitPanel.SetActive(true);
				IsQuitPanelActive = true;
			}
		}
	}
	public double TimeInSeconds()
	{
		// Elapsed seconds from a fixed UTC instant, taken from UtcNow, so the device time zone
		// does not shift the value.
		DateTime epochStart = new System.DateTime(1970, 1, 1, 8, 0, 0, System.DateTimeKind.Utc);
		double secondsSinceEpoch = (DateTime.UtcNow - epochStart).TotalSeconds;
		return secondsSinceEpoch;
	}
	
	public void OptionMenuShow()
	{
		musicControllerInstance.playBtnClickSound();
		OptionMenuInitialize();
		HideBottonBar();
	}
	
	public void PlayBtnClicked()
	{
		musicControllerInstance.playBtnClickSound();
		Application.LoadLevel("GunSelection");
	}
	public void HideBottonBar()
	{
		// Play(false) runs the position tween in reverse to hide the bar; ShowBottonBar plays it
		// forward.
		BottonBarTweener.Play(false);
	}
	public void ShowBottonBar()
	{
		BottonBarTweener.Play(true);
	}
	void OptionMenuInitialize()
	{
		// Spawns the panel at this object's pose and re-parents it with unit scale; each press
		// creates another instance.
		GameObject optionMenu_Panel_Prefab=Instantiate(Resources.Load("UIPrefab/SettingsOptions"),transform.position,transform.rotation) as GameObject;
		optionMenu_Panel_Prefab.gameObject.transform.parent=gameObject.transform;
		optionMenu_Panel_Prefab.gameObject.transform.localScale=Vector3.one;
	}
	
	public void removeAds()
	{
		openIAB.purchaseRemoveAdds();
	}
	
	//---------- socialsharing -------------------//
	
	public void socialSharing()
	{
		Share.CallShare(string.Empty,string.Empty,string.Empty);
	}
	
	//---------------- EXIT PANEL ----------------//
	public void QuitButtonClicked()
	{
		// SendMessage asks any object tagged Ads to show an interstitial before the panel appears.
		GameObject GO=GameObject.FindGameObjectWithTag("Ads");	
		if(GO !=null)
		{
			
			GO.SendMessage("ShowInterstitial");
		}
		quitPanel.SetActive(true);
	}
}
