/*
 * Runs the quit panel. Each time it is enabled it asks the Ads object for an interstitial, and its
 * buttons quit the app, open store pages or close the panel.
 */
using UnityEngine;

public class QuitUIController : MonoBehaviour {

	void OnEnable() 
	{	
		GameObject GO=GameObject.FindGameObjectWithTag("Ads");	
		if(GO !=null)
		{	
			GO.SendMessage("ShowInterstitial");
		}
	}
	
	void Start () 
	{
	}
	public void YesPressed()
	{
		Application.Quit();
	}
	
	public void NoPressed()
	{
		gameObject.SetActive(false);
		// Clearing the static flag lets MainMenuUIController's Escape handling open the panel
		// again.
		MainMenuUIController.IsQuitPanelActive = false;
		// Frees assets that nothing references any more once the panel is hidden.
		Resources.UnloadUnusedAssets();
		
	}
	
	public void MoreGamesPressed()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=SelleFen");
	}
	
	public void RateUsPressed()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.sellefen.sniper.assassin.mostwanted");
	}
	
	public void Game1Pressed()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.sellefen.madmax.fury.racingfree");
	}

	public void Game2Pressed()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.sellefen.jungle.sniper.hunting3d");
	}
	
	public void Game3Pressed()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.sellefen.madmax.fury.racingfree");
	}
}
