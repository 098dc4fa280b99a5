using UnityEngine;

/// <summary>
/// The level's UI root: opens the game over panel when a civilian's death fails the mission.
/// </summary>
public class GamePlayClickListener : MonoBehaviour {

	void Awake ()
	{
		Singleton<AdvanceModeHandler>.Instance.ref_gamePlayClickListener = this;
	}

	public void showGameoverUI()
	{
		GameObject gameOverPanel = Instantiate(Resources.Load("GamePlayUI/gameOverPanel")) as GameObject;
		gameOverPanel.transform.parent = transform;
		gameOverPanel.transform.localPosition = new Vector3(0, 0, 0);
		gameOverPanel.transform.localScale = new Vector3(1, 1, 1);
	}
}
