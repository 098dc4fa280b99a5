/*
 * Runs the level-clear screen. On Start it mutes the main camera's audio, counts the clear in the
 * "ConsectiveLevel" preference, works out and shows the coin reward, and logs a "LevelStatus"
 * analytics event. The reward rules depend on MissionController's selected mission and on the
 * loaded scene index. The button handlers then leave for the menu, restart the scene, or load the
 * next scene, and the last two depend on EnergyHandler's value.
 */
using UnityEngine;


public class LevelClearClicks : MonoBehaviour {
	/// <summary>
	/// Holds the reward from the last checkLevelModeText call. It is the description's score plus
	/// the headshot count.
	/// </summary>
	private int total_score;

	public UILabel missionReward;
	public UILabel headShoots;
	public UILabel totalScore;
	public UILabel message;
	/// <summary>
	/// Can be set in the inspector, but Start replaces it when an object tagged "Analytics" exists.
	/// No event is logged if it is still null.
	/// </summary>
	public GoogleAnalyticsV3 ref_analytics;

	void Start () {
		if (Constants.isMusicOn()) {
			Camera.main.GetComponent<AudioSource> ().loop = false;
			Camera.main.GetComponent<AudioSource> ().mute = true;
		}



		print ("MissionController.Instance.selectedMission==2 " + MissionController.Instance.selectedMission);
		print ("MissionController.Instance.GetTotalUnlockedMissions " + MissionController.Instance.GetTotalUnlockedMissions ());

		// This runs on every clear, so the stored count grows by one each time. The
		// consecutive-play achievements read this value later in the same Start call.
		PlayerPrefs.SetInt ("ConsectiveLevel", PlayerPrefs.GetInt ("ConsectiveLevel", 0) + 1);

		checkLevelModeText ();


		if (GameObject.FindGameObjectWithTag ("Analytics") != null) {
			ref_analytics = GameObject.FindGameObjectWithTag ("Analytics").GetComponent<GoogleAnalyticsV3> ();		
		}
		if (ref_analytics != null) {
			ref_analytics.LogEvent (new EventHitBuilder ()
				.SetEventCategory ("LevelStatus")
				.SetEventAction (" Clear")				
				.SetEventValue (MissionController.Instance.selectedLevel));

		
		}
	}

	/// <summary>
	/// Picks the reward from the level's DescriptionModel and fills the labels. It adds the total
	/// as coins and then clears BasicScoreHandler's temporary scores. The headshot count is read
	/// before restAllTemp is called, so the reset must stay after it.
	/// </summary>
	public void checkLevelModeText ()
	{
		DescriptionModel desc;
		if (MissionController.Instance != null) {
			desc = DescriptionController.Instance.getDescModel (MissionController.Instance.selectedLevel);
		} else {
			desc = DescriptionController.Instance.getDescModel (1);
		}
		if (MissionController.Instance.selectedMission == 2) {
			print (" unlo" + PlayerPrefs.GetInt ("unlockedLevelsOfMission" + 1, 1));
			missionReward.text = desc.most_wanted_score.ToString ();
			headShoots.text = BasicScoreHandler.Instance.headShoot.ToString ();

			total_score = desc.most_wanted_score + BasicScoreHandler.Instance.headShoot;
			StoreManager.Instance.AddCoins (total_score);
			BasicScoreHandler.Instance.restAllTemp ();

			totalScore.text = total_score.ToString ();
			message.text = desc.motivated_messages;
			Debug.Log ("MOTIVATED WANTED MESSAGE" + desc.motivated_messages);
			// Maps the scene index to a slot number, so scene 21 writes "random_level_2" = 1.
			int v = Application.loadedLevel - 19;
			PlayerPrefs.SetInt ("random_level_" + v, 1);
			Debug.Log ("CURRETN LEVEL IS" + Application.loadedLevel);
			Debug.Log ("V IS" + v);

		} else if (MissionController.Instance.selectedMission == 1) {
			// Unlocked levels default to 1 when nothing is stored.
			int unlockedLevels = PlayerPrefs.GetInt ("unlockedLevelsOfMission" + MissionController.Instance.selectedMission, 1);
			// The level number is the scene index minus 3. If it is below the unlocked count, the
			// level is being replayed and earns normal_score. If it equals the count, this is the
			// first clear and earns first_attempt_score. Any higher number matches no branch, and
			// no labels or coins change.
			if ((Application.loadedLevel - 3) < unlockedLevels) {
				missionReward.text = desc.normal_score.ToString ();
				headShoots.text = BasicScoreHandler.Instance.headShoot.ToString ();
				
				total_score = desc.normal_score + BasicScoreHandler.Instance.headShoot;
				totalScore.text = total_score.ToString ();
				message.text = desc.motivated_messages; 
				StoreManager.Instance.AddCoins (total_score);
				BasicScoreHandler.Instance.restAllTemp ();
			
			} else if ((Application.loadedLevel - 3) == unlockedLevels) {

				//unlock Ach_7 if 5 levels are complete
				if (PlayerPrefs.GetInt ("ach_7", 0) == 0 && (Application.loadedLevel - 3) == 5) {
					PlayerPrefs.SetInt ("ach_7", 1);
					PlayerPrefs.SetInt ("ach_unlocked_7", 1);
					GameObject ads = GameObject.FindGameObjectWithTag ("Ads");
					if (ads != null) ads.SendMessage ("unlock_ach", 7);
				} else if (PlayerPrefs.GetInt ("ach_8", 0) == 0 && (Application.loadedLevel - 3) == 10) {
					PlayerPrefs.SetInt ("ach_8", 1);
					PlayerPrefs.SetInt ("ach_unlocked_8", 1);
					GameObject ads = GameObject.FindGameObjectWithTag ("Ads");
					if (ads != null) ads.SendMessage ("unlock_ach", 8);
				} else if (PlayerPrefs.GetInt ("ach_9", 0) == 0 && (Application.loadedLevel - 3) == 15) {
					PlayerPrefs.SetInt ("ach_9", 1);
					PlayerPrefs.SetInt ("ach_unlocked_9", 1);
					GameObject ads = GameObject.FindGameObjectWithTag ("Ads");
					if (ads != null) ads.SendMessage ("unlock_ach", 9);
				}
				//unlock Ach 4 if player play 3 levels consecutively

				else if (PlayerPrefs.GetInt ("ach_4", 0) == 0 && PlayerPrefs.GetInt ("ConsectiveLevel", 0) == 3) {
					PlayerPrefs.SetInt ("ach_4", 1);
					PlayerPrefs.SetInt ("ach_unlocked_4", 1);
					GameObject ads = GameObject.FindGameObjectWithTag ("Ads");
					if (ads != null) ads.SendMessage ("unlock_ach", 4);
				}
				//unlock Ach 5 if player play 5 levels consecutively
				else if (PlayerPrefs.GetInt ("ach_5", 0) == 0 && PlayerPrefs.GetInt ("ConsectiveLevel", 0) == 5) {
					PlayerPrefs.SetInt ("ach_5", 1);
					PlayerPrefs.SetInt ("ach_unlocked_5", 1);
					GameObject ads = GameObject.FindGameObjectWithTag ("Ads");
					if (ads != null) ads.SendMessage ("unlock_ach", 5);
				}
				//unlock ACH_6 if 8 levels are complete in a row
				else if (PlayerPrefs.GetInt ("ach_6", 0) == 0 && PlayerPrefs.GetInt ("ConsectiveLevel", 0) == 8) {
					PlayerPrefs.SetInt ("ach_6", 1);
					PlayerPrefs.SetInt ("ach_unlocked_6", 1);
					GameObject ads = GameObject.FindGameObjectWithTag ("Ads");
					if (ads != null) ads.SendMessage ("unlock_ach", 6);
				}
				// The next level is unlocked before the reward is shown, and only on this
				// first-clear path.
				MissionController.Instance.UnLockedNextLevel ();
				missionReward.text = desc.first_attempt_score.ToString ();
				headShoots.text = BasicScoreHandler.Instance.headShoot.ToString ();

				total_score = desc.first_attempt_score + BasicScoreHandler.Instance.headShoot;
				totalScore.text = total_score.ToString ();
				message.text = desc.motivated_messages; 
				StoreManager.Instance.AddCoins (total_score);
				BasicScoreHandler.Instance.restAllTemp ();

			}
		}
	}

	/// <summary>
	/// Every button handler first asks the object tagged "Ads" for an interstitial, then plays the
	/// click sound. Each one expects an object named "SoundHandler" to exist.
	/// </summary>
	public void QuitToMenu ()
	{
		GameObject ads = GameObject.FindGameObjectWithTag ("Ads");
		if (ads != null) {
			ads.SendMessage ("ShowInterstitial");
		}
		GameObject.Find ("SoundHandler").GetComponent<GamePlaySoundHandler> ().SoundToPlay ("btnClick");
		Application.LoadLevel (0);
	}

	
	public void restartLevel ()
	{
		GameObject ads = GameObject.FindGameObjectWithTag ("Ads");
		if (ads != null) {
			ads.SendMessage ("ShowInterstitial");
		}
		GameObject.Find ("SoundHandler").GetComponent<GamePlaySoundHandler> ().SoundToPlay ("btnClick");
		// Destroying this object and setting timeScale back to 1 happen before the scene loads. A
		// timeScale left at 0 would carry over as a paused game.
		Destroy (gameObject, 0);
		Time.timeScale = 1;
		// With zero energy the player goes to MainMenu. Otherwise SetEnergy(-1) is called and the
		// current scene is reloaded.
		if (EnergyHandler.GetEnergy () == 0) {
			Application.LoadLevel ("MainMenu");
		} else {
			int energy = EnergyHandler.GetEnergy ();
			if (energy != 0) {
				EnergyHandler.SetEnergy (-1);
				Application.LoadLevel (Application.loadedLevel);
			}
		}
		
	}
	public void nextLevel ()
	{
		GameObject ads = GameObject.FindGameObjectWithTag ("Ads");
		if (ads != null) {
			ads.SendMessage ("ShowInterstitial");
		}
		GameObject.Find ("SoundHandler").GetComponent<GamePlaySoundHandler> ().SoundToPlay ("btnClick");
		Time.timeScale = 1;
		if (EnergyHandler.GetEnergy () == 0) {
			Application.LoadLevel ("MainMenu");
		} else {
			int energy = EnergyHandler.GetEnergy ();
			if (energy != 0) {
				// Only scenes below index 19 advance. From scene 19 or higher, this path loads
				// nothing. selectedLevel is raised before the next scene loads, so the new scene
				// reads the right description.
				if (Application.loadedLevel < 19) {
					MissionController.Instance.selectedLevel = MissionController.Instance.selectedLevel + 1;
					AssignNextLevelDescription ();
					EnergyHandler.SetEnergy (-1);
					Application.LoadLevel (Application.loadedLevel + 1);
				}

			}
		}
		
	}


	/// <summary>
	/// Only looks up and logs the description for the newly selected level. Nothing is assigned.
	/// </summary>
	void AssignNextLevelDescription ()
	{
		DescriptionModel desc = DescriptionController.Instance.getDescModel (MissionController.Instance.selectedLevel);
		Debug.Log ("MissionController.Instance.selectedLevel" + MissionController.Instance.selectedLevel);
		Debug.Log (string.Empty + desc.heading);

		
	}

	// Update is called once per frame
	void Update ()
	{
		
	}
}
