/*
 * Runs a pause overlay: on start it mutes the main camera's audio source and fills two labels with
 * the title and tip for the selected level. The public handlers restore the time scale to 1 and
 * either destroy the overlay or load a scene; quitting and restarting first send ShowInterstitial
 * to an object tagged "Ads" if there is one.
 */
using UnityEngine;

public class PauseClick : MonoBehaviour {
	public UILabel pausetitle;
	public UILabel pausetip;
	private GameObject rootUI;
	// Use this for initialization
	void Start () {
		rootUI = GameObject.Find("UI Root");
		
		Camera.main.GetComponent<AudioSource>().mute = true;
		
		textOnPause();
		
		if(PlayerPrefs.GetInt("RemoveAdsStatus", 0) == 0){
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	
	private void textOnPause(){
		
			DescriptionModel desModel = Singleton<DescriptionController>.Instance.getDescModel(Singleton<MissionController>.Instance.selectedLevel);
		pausetitle.text = desModel.title;
		pausetip.text = desModel.tip; 
	}
	
	public void ResumeLevel(){
		GameObject.Find("SoundHandler").GetComponent<GamePlaySoundHandler>().SoundToPlay("btnClick");
		Camera.main.GetComponent<AudioSource>().mute = false;
		Destroy(gameObject, 0);
		Time.timeScale = 1;
	}
	
	public void QuitToMenu(){
		GameObject obj = GameObject.FindGameObjectWithTag("Ads");
        if(obj != null)
        {
            obj.SendMessage("ShowInterstitial");
        }
		
		// Time.timeScale carries over between scenes, so it is reset before loading.
		Time.timeScale = 1;
		
		GameObject.Find("SoundHandler").GetComponent<GamePlaySoundHandler>().SoundToPlay("btnClick");
		Camera.main.GetComponent<AudioSource>().mute = false;
		// Index 0 is the first scene in the build settings.
		Application.LoadLevel(0);
	}
	public void restartLevel(){
		GameObject obj = GameObject.FindGameObjectWithTag("Ads");
        if(obj != null)
        {
            obj.SendMessage("ShowInterstitial");
        }
        // With zero energy, the restart is refused and MainMenu loads without the click sound or
        // unmuting; otherwise SetEnergy(-1) runs and the current scene reloads.
        if( EnergyHandler.GetEnergy() == 0 ){
			Time.timeScale = 1;
		 	Application.LoadLevel("MainMenu");
		}
		else{
		GameObject.Find("SoundHandler").GetComponent<GamePlaySoundHandler>().SoundToPlay("btnClick");
		Camera.main.GetComponent<AudioSource>().mute = false;
		Destroy(gameObject, 0);
		Time.timeScale = 1;
		EnergyHandler.SetEnergy(-1);
		Application.LoadLevel(Application.loadedLevel);
		}
	}
}
