using UnityEngine;

/// <summary>
/// The energy panel of the mission screen.
/// </summary>
public class EnergyUI : MonoBehaviour {

	public UILabel energyLbl;

	void Start()
	{
		energyLbl.text = EnergyHandler.GetEnergy().ToString();
	}

	/// <summary>
	/// Spends the energy a level start costs and shows what is left.
	/// </summary>
	public void UpdateEnergyLevel()
	{
		EnergyHandler.SetEnergy(-1);
		energyLbl.text = EnergyHandler.GetEnergy().ToString();
	}
}
