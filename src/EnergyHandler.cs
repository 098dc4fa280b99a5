using UnityEngine;

/// <summary>
/// Energy pays for level starts; the store is full until the player spends it.
/// </summary>
public class EnergyHandler {

	public const int maxEnergy = 5;

	public static int GetEnergy()
	{
		return PlayerPrefs.GetInt("Energy", maxEnergy);
	}

	/// <summary>
	/// Adds change to the store; callers pass -1 to spend one.
	/// </summary>
	public static void SetEnergy(int change)
	{
		PlayerPrefs.SetInt("Energy", GetEnergy() + change);
	}
}
