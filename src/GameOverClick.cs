/*
 * Runs the level-failed screen: on start it mutes the main camera's music when music is on, clears
 * the stored ConsectiveLevel count, freezes play, shows the selected level's tip and logs a
 * failure event carrying that level number. Its two button handlers each show an interstitial when
 * an object tagged Ads exists and play a click sound before leaving the screen.
 */
using UnityEngine;

public class GameOverClick : MonoBehaviour {

	public UILabel gameOverTitle;
	public UILabel gameOverTip;
	public GoogleAnalyticsV3 ref_analytics;

	public GameObject ref_EnergyRefillPopUp;
	
	void Start () {

		if (Constants.isMusicOn()) {
			Camera.main.GetComponent<AudioSource> ().loop = false;
			Camera.main.GetComponent<AudioSource> ().mute = true;
		}

		PlayerPrefs.SetInt ("ConsectiveLevel", 0);
		// Play stays frozen while this screen is up; restartLevel and QuitToMenu set the time scale
		// back to 1 before loading, because the value carries over into the next loaded scene.
		Time.timeScale = 0f;
		textOnFailed ();
		if( GameObject.FindGameObjectWithTag("Analytics") != null )
		{
			// Without an Analytics-tagged object, the inspector-assigned reference is kept and
			// logging is skipped if it is null.
			ref_analytics = GameObject.FindGameObjectWithTag("Analytics").GetComponent<GoogleAnalyticsV3>();
		}
		if(ref_analytics != null)
		{
			ref_analytics.LogEvent(new EventHitBuilder().
			                       SetEventCategory("LevelStatus").
			                       SetEventAction(" Failed").
			                       SetEventValue(MissionController.Instance.selectedLevel));
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void setFailedText(string s) {
		gameOverTitle.text = s;
	}


	void textOnFailed(){

		DescriptionModel descModel = DescriptionController.Instance.getDescModel(MissionController.Instance.selectedLevel);
		gameOverTip.text = descModel.tip;
	}

	public void QuitToMenu() { 

		GameObject ads = GameObject.FindGameObjectWithTag ("Ads"); 
		if( ads != null){ 
			ads.SendMessage("ShowInterstitial");
		} 

		GameObject.Find("SoundHandler").GetComponent<GamePlaySoundHandler>().SoundToPlay("btnClick");
		Time.timeScale = 1;
		// Loads the scene at build index 2.
		Application.LoadLevel(2);
	}

	public void restartLevel(){
				GameObject ads = GameObject.FindGameObjectWithTag ("Ads"); 
				if (ads != null) {
						ads.SendMessage ("ShowInterstitial");
				} 

		GameObject.Find("SoundHandler").GetComponent<GamePlaySoundHandler>().SoundToPlay("btnClick");

		int curEnergy = EnergyHandler.GetEnergy();
		
		// With zero energy only the refill popup opens; play stays frozen and this screen stays
		// up.
		if(curEnergy == 0){

			ref_EnergyRefillPopUp.SetActive(true); 
		
		}else{
			
			if(curEnergy !=0){
				EnergyHandler.SetEnergy(-1);
				Time.timeScale = 1;
				// Reloads the current scene by its index, restarting the level.
				Application.LoadLevel(Application.loadedLevel);
			}
			
			Destroy (this.gameObject,0);
		}
		
	}
}
