/*
 * Drives the gun-selection screen, which slides between three bottom bars (gun selection, arsenal,
 * upgrade) with position tweens and keeps one matching back button visible. Start looks up the
 * sound, arsenal and upgrade controllers by scene object name, loads the saved or default gun,
 * shows the gun-selection bar and then decides whether to point the player at a different gun or
 * at an upgrade. That choice, and the later highlights, compare the selected level's recommended
 * stats against the gun's values and depend on static warning flags read from
 * RecommendationUIController. The back buttons either load another scene or bring the
 * gun-selection bar back.
 */
using UnityEngine;

public class GunSelectionUIController : MonoBehaviour {

	//-----New UI Animation---//
	public TweenPosition BottonBarGunSelectionTweener;
	public TweenPosition BottonBarArsenalTweener;
	public TweenPosition BottonBarUpgradeTweener;
	
	public GameObject backBtnGunSelection;
	public GameObject backBtnArsesal;
	public GameObject backBtnUpgrade;
	public GameObject GunUpgradeBtn;
	
	//---Scripts references---//
	MusicControllerUI  musicControllerInstance;
	ArsenalTypeController arsenalTypeControllerInstance;
	UpgradeUIController upgradeUIControllerInstance;

    public GameObject upgradeGlowPointer;
    public GameObject gunGlowPointer;

    public GameObject[] guns_highlighter;
    public GameObject[] upgrades_highlighter;
	void Start () {
		//---Referencing of Scripts--//      
		musicControllerInstance = GameObject.Find("SoundManager").GetComponent<MusicControllerUI>();
		arsenalTypeControllerInstance = GameObject.Find("BottomBarArsenal").GetComponent<ArsenalTypeController>();
		upgradeUIControllerInstance = GameObject.Find("BottomBarUpgrade").GetComponent<UpgradeUIController>();
		// The gun is initialized first, and only then does CheckRecommendation read the current
		// gun model.
		InitilialGunShowAndSave();
		ShowBottonBar(BottonBarGunSelectionTweener);
        CheckRecommendation();
	}
    /// <summary>
    /// For each stat flagged by a warning, this compares the best value the current gun can reach
    /// with the level's recommendation. If that value is reachable, an upgrade is enough. If not, a
    /// different gun is needed. For example, with a zoom recommendation of 6 and a zoom bar whose
    /// last entry is 4, gunBool is set.
    /// </summary>
    private void CheckRecommendation()
    {
        DescriptionModel desc=Singleton<DescriptionController>.Instance.getDescModel(Singleton<MissionController>.Instance.selectedLevel);
        
        int max_zoom = 0;
        int max_stability=0;
        int max_clipsize = 0;

        // The last entry of a progress-bar array is taken as the stat's highest upgrade value, and
        // an empty array falls back to the starting value. For example, [2,3,5] gives 5, and []
        // gives gunZoomMin.
        if (Singleton<WeaponsController>.Instance.GetGunModel().ZoomProgBarUI.Length > 0)
        {
            max_zoom = Singleton<WeaponsController>.Instance.GetGunModel().ZoomProgBarUI[Singleton<WeaponsController>.Instance.GetGunModel().ZoomProgBarUI.Length - 1];
        }
        else
        {
            max_zoom = Singleton<WeaponsController>.Instance.GetGunModel().gunZoomMin;
        }
        if (Singleton<WeaponsController>.Instance.GetGunModel().StabilityProgBarUI.Length > 0)
        {
            max_stability = Singleton<WeaponsController>.Instance.GetGunModel().StabilityProgBarUI[Singleton<WeaponsController>.Instance.GetGunModel().StabilityProgBarUI.Length - 1];
        }
        else
        {
            max_stability = Singleton<WeaponsController>.Instance.GetGunModel().gunStabilityMin;
        }
        if (Singleton<WeaponsController>.Instance.GetGunModel().ClipSizeProgBarUI.Length > 0)
        {
           max_clipsize= Singleton<WeaponsController>.Instance.GetGunModel().ClipSizeProgBarUI[Singleton<WeaponsController>.Instance.GetGunModel().ClipSizeProgBarUI.Length - 1];
        }
        else
        {
            max_clipsize = Singleton<WeaponsController>.Instance.GetGunModel().gunClipSizeMin;
        }
        Debug.Log("Zoom Max Val " + max_zoom);
        Debug.Log("stability Max Val " + max_stability);
        Debug.Log("clipsize Max Val " + max_clipsize);


        bool gunBool = false;
        bool upgradeBool = false;
        // Nothing is pointed at unless the pointer warning is on, even when individual stat
        // warnings are set.
        if (RecommendationUIController.isPointerWarningShow)
        {
            if(RecommendationUIController.is_zoom_WarningAlert)
            {
                if (max_zoom >= desc.zoom_recommended)
                {
                    upgradeBool = true;
                }else
                {
                    gunBool = true;
                }
            }
            if (RecommendationUIController.is_stability_WarningAlert)
            {
                if (max_stability >= desc.stability_recommended)
                {
                    upgradeBool = true;
                }
                else
                {
                    gunBool = true;
                 
                }
            }
            if (RecommendationUIController.is_clipsize_WarningAlert)
            {
                if (max_clipsize >= desc.clipsize_recommended)
                {
                    upgradeBool = true;
                }
                else
                {
                    gunBool = true;
                }
            }
            // At most one pointer is lit. gunBool is checked first, so one stat needing a new gun
            // outweighs others that an upgrade could meet.
            if(gunBool)
            {
                gunGlowPointer.SetActive(true);
            }
            else if(upgradeBool)
            {
                upgradeGlowPointer.SetActive(true);
            }
        }

    }

	void InitilialGunShowAndSave()
	{
		// The gun name saved under "SelectedGun" is used when present. With no saved key, the
		// screen starts on "Gun0".
		if(PlayerPrefs.HasKey("SelectedGun"))
		{
			GameObject.Find("BottomBarArsenal").GetComponent<ArsenalTypeController>().InitializeGun(PlayerPrefs.GetString("SelectedGun"));

		}else{
			GameObject.Find("BottomBarArsenal").GetComponent<ArsenalTypeController>().InitializeGun("Gun0");
			
		}
		
	}

	/// <summary>
	/// Asks the arsenal controller to run CheckToDestroyPreGunIfNotBuy first. It then
	/// re-initializes the gun that WeaponsController reports as selected and refreshes the stats
	/// UI.
	/// </summary>
	void InitializeAndDestroyPreGunIfNotBuy()
	{
		arsenalTypeControllerInstance.CheckToDestroyPreGunIfNotBuy();
		arsenalTypeControllerInstance.InitializeGun(Singleton<WeaponsController>.Instance.GetSelectedGun());
		Singleton<WeaponsController>.Instance.UpdateGunStatsUI();
	}

	void Update () {
		
		// Escape, which Unity also reports for the Android back key, returns to the main menu from
		// any bar.
		if(Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel("MainMenu");
		}
	}

	public void MissionBtnClicked()
	{
		Application.LoadLevel("MissionSelection");
	}

	public void ArsenalBtnClicked(){
		musicControllerInstance.playBtnClickSound();
		WhichBackBtnShowOrHide(false,true,false);
		HideBottonBar(BottonBarGunSelectionTweener);
		ShowBottonBar(BottonBarArsenalTweener);
        // After highlighting a qualifying gun, this turns off the gun pointer that
        // CheckRecommendation may have lit.
        high_light_recommended_gun();
        if (gunGlowPointer.activeInHierarchy)
        {
            gunGlowPointer.SetActive(false);
        }
	}

    /// <summary>
    /// For each flagged stat, this looks for the first gun after the current one that meets the
    /// recommendation, scanning indices up to 3. Each later stat's search starts from the gun an
    /// earlier stat found.
    /// </summary>
    public void high_light_recommended_gun()
    {
        DescriptionModel desc = Singleton<DescriptionController>.Instance.getDescModel(Singleton<MissionController>.Instance.selectedLevel);
        
        int gun = Singleton<WeaponsController>.Instance.GetGunIndex();
        gun++;
        // The start index is the current index plus one, clamped to 3. For example, current gun 1
        // starts the search at 2, while current gun 3 starts at 3, which is the current gun
        // itself.
        if (gun >= 4)
            gun = 3;
        
        int gun_to_highligh=-1;
        if (RecommendationUIController.is_zoom_WarningAlert)
        {
            for (int i = gun; i < 4; i++)
            {
                int zoom = Singleton<WeaponsController>.Instance.get_max_zoom(i);
              
                if (zoom >= desc.zoom_recommended)
                {
                    gun_to_highligh = i;
                    break;
                }
            }
           
        }
        if (RecommendationUIController.is_stability_WarningAlert)
        {
            // Later searches start from the gun the previous one found, so a gun satisfying an
            // earlier stat is preferred; e.g. zoom found gun 2, stability is checked from 2 on.
            // When none was found yet, the search starts at the gun after the current one.
            for (int i = gun_to_highligh == -1 ? gun : gun_to_highligh; i <4; i++)
            {
                int stablitiy = Singleton<WeaponsController>.Instance.get_max_stability(i);
              
                if(stablitiy>= desc.stability_recommended)
                {
                    gun_to_highligh = i;
                    break;
                }
            }
        }
        if (RecommendationUIController.is_clipsize_WarningAlert)
        {
            for (int i = gun_to_highligh == -1 ? gun : gun_to_highligh; i < 4; i++)
            {
                int clipsize = Singleton<WeaponsController>.Instance.get_max_clip_size(i);
               
                if (clipsize >= desc.clipsize_recommended)
                {
                    gun_to_highligh = i;
                    break;
                }
            }
        }

        // Nothing is lit when no gun qualifies or when the result is the current gun.
        // guns_highlighter is indexed by gun index, so it needs at least four entries.
        if( gun_to_highligh!=-1 && gun_to_highligh!=Singleton<WeaponsController>.Instance.GetGunIndex())
        {
            guns_highlighter[gun_to_highligh].SetActive(true);
        }
    }
	
	public void UpgradeBtnClicked()
	{
		musicControllerInstance.playBtnClickSound();
		WhichBackBtnShowOrHide(false, false, true);
		HideBottonBar(BottonBarGunSelectionTweener);
		ShowBottonBar(BottonBarUpgradeTweener);
        // The upgrade highlight is only computed when at least one stat warning is set.
        if (RecommendationUIController.is_zoom_WarningAlert || RecommendationUIController.is_stability_WarningAlert ||
            RecommendationUIController.is_clipsize_WarningAlert)
        {
            high_light_upgrade();
        }
        if (upgradeGlowPointer.activeInHierarchy)
        {
            upgradeGlowPointer.SetActive(false);
        }
	}
	

    /// <summary>
    /// Lights one upgrade highlighter: the first stat, in the order zoom, stability, clip size,
    /// whose saved value on the current gun is below the recommendation. Entries 1 to 3 map to
    /// those stats, and entry 0 is not touched. For example, zoom 6 against 5 recommended with
    /// stability 2 against 4 lights entry 2.
    /// </summary>
    public void high_light_upgrade()
    {
 
        DescriptionModel desc = Singleton<DescriptionController>.Instance.getDescModel(Singleton<MissionController>.Instance.selectedLevel);

        int gun = Singleton<WeaponsController>.Instance.GetGunIndex();
        int zoom=Singleton<WeaponsController>.Instance.GetGunModel().GetGunZoom();
        int clipsize=Singleton<WeaponsController>.Instance.GetGunModel().GetGunClipSize();
        int stability=Singleton<WeaponsController>.Instance.GetGunModel().GetGunStability();
        if (zoom < desc.zoom_recommended)
        {
            upgrades_highlighter[1].SetActive(true);
        }
        else if (stability < desc.stability_recommended)
        {     upgrades_highlighter[2].SetActive(true);
        }
        else if (clipsize < desc.clipsize_recommended)
        {
            upgrades_highlighter[3].SetActive(true);
            
        }
        else print("Sukar hai");
    }

    public void acheivment_Click()
    {
        // The achievements board opens through the object tagged "Ads"; without one nothing opens.
        GameObject ads = GameObject.FindGameObjectWithTag("Ads");
        if (ads != null) ads.SendMessage("show_ach");
        Debug.Log("ACHEIVMENT CLICK");
    }

	public void BackBtnGunSelectionClicked(){
		musicControllerInstance.playBtnClickSound();
		Application.LoadLevel("MainMenu");
	}
	
	public void BackBtnArsenalClicked(){
		musicControllerInstance.playBtnClickSound();
		arsenalTypeControllerInstance.BuyBtnshowOrHide(false);
		InitializeAndDestroyPreGunIfNotBuy();
		WhichBackBtnShowOrHide(true,false,false);
		// Both the arsenal and upgrade bars are hidden, so the same return works from either
		// screen.
		HideBottonBar(BottonBarArsenalTweener);
		HideBottonBar(BottonBarUpgradeTweener);
		ShowBottonBar(BottonBarGunSelectionTweener);
	}
	
	public void BackBtnUpgradeClicked(){
		musicControllerInstance.playBtnClickSound();
		// All four foreground flags are false, which clears the upgrade view before the
		// gun-selection bar returns.
		upgradeUIControllerInstance.ForeGroundBGShowOrHide(false, false, false, false);
		GunUpgradeBtn.SetActive(false);
		WhichBackBtnShowOrHide(true,false,false);
		HideBottonBar(BottonBarArsenalTweener);
		HideBottonBar(BottonBarUpgradeTweener);
		ShowBottonBar(BottonBarGunSelectionTweener);
	}
	
	/// <summary>
	/// Each caller passes exactly one true flag, so only the back button for the bar on screen is
	/// active.
	/// </summary>
	void WhichBackBtnShowOrHide(bool gunUI, bool arsenalUI, bool upgradeUI){
		backBtnGunSelection.SetActive(gunUI);
		backBtnArsesal.SetActive(arsenalUI);
		backBtnUpgrade.SetActive(upgradeUI);
	}
	
	/*
	 * 
	 * -------------New UI ANIMATIONS SCRIPT---------------
	 * 
	 * 
	 * */
	public void HideBottonBar(TweenPosition tweenVal){
		// Play(false) runs the position tween in reverse, sliding the bar back to its start.
		// ShowBottonBar plays the tween forward.
		tweenVal.Play(false);
	}
	
	public void ShowBottonBar(TweenPosition tweenVal){
		if(PlayerPrefs.GetInt("RemoveAdsStatus") == 1){
			tweenVal.Play(true);
		}else{
			tweenVal.Play(true);	
		}
	}

}
