using UnityEngine;
using System.Collections;

public class EnemyEscapeDetector : MonoBehaviour {
	bool carEscaped;
	
	void Start () {
		
	}
	
	
	/// <summary>
	/// Only TerroristCar-tagged objects end the mission, and only the first entry starts the GameOver run.
	/// </summary>
	void OnTriggerEnter(Collider collision) {
		if(collision.gameObject.tag == "TerroristCar" && !carEscaped){
			carEscaped = true;
			StartCoroutine("GameOver");
		}
	}
	IEnumerator GameOver(){
		// The sound and failure panel appear three seconds after the car enters.
		yield return new WaitForSeconds(3);
		GameObject.Find("SoundHandler").GetComponent<GamePlaySoundHandler>().SoundToPlay("missionFailed");
		GameObject uI= GameObject.Find("UI Root");
		GameObject gameOverPanel = Instantiate(Resources.Load("GamePlayUI/gameOverPanel")) as GameObject;
		// The local transform is reset so the panel sits at the UI root's origin at unit scale.
		gameOverPanel.transform.parent = uI.transform;
				gameOverPanel.transform.localPosition = new Vector3(0,0,0);
				gameOverPanel.transform.localScale = new Vector3(1,1,1);
				
		
	}
}
