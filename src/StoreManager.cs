using UnityEngine;

/// <summary>
/// The player's coins.
/// </summary>
public class StoreManager : Singleton<StoreManager> {

	public void AddCoins(int coins)
	{
		PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins", 0) + coins);
	}
}
