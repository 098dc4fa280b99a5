using UnityEngine;

/// <summary>
/// Holds the four guns, Gun0 to Gun3, and which of them is shown now.
/// </summary>
public class WeaponsController : Singleton<WeaponsController> {

	public GameObject[] GunModelArray;
	public int gunIndex;
	static readonly string[] statLabels = { "Zoom_Lbl", "Range_Lbl", "Stability_Lbl", "ClipSize_Lbl" };

	void Awake ()
	{
		//---zoom, range, stability and clip size at each upgrade, then the upgrade cost step and the buy price---//
		GunModelArray = new GameObject[] {
			CreateGun("Gun0", new int[] { 31, 62, 93 }, new int[] { 20, 30, 40 }, new int[] { 10, 20, 30 }, new int[] { 5, 6, 8 }, 100, 0, 0),
			CreateGun("Gun1", new int[] { 62, 93, 124 }, new int[] { 30, 45, 60 }, new int[] { 20, 35, 50 }, new int[] { 6, 8, 10 }, 200, 2000, 0),
			CreateGun("Gun2", new int[] { 93, 124, 155 }, new int[] { 45, 60, 80 }, new int[] { 35, 50, 65 }, new int[] { 8, 10, 12 }, 300, 5000, 5),
			CreateGun("Gun3", new int[] { 124, 155, 186 }, new int[] { 60, 80, 100 }, new int[] { 50, 65, 80 }, new int[] { 10, 12, 15 }, 400, 9000, 10)
		};
	}

	GameObject CreateGun(string gunName, int[] zoom, int[] range, int[] stability, int[] clipSize, int costStep, int coins, int diamonds)
	{
		GameObject gun = new GameObject(gunName);
		gun.transform.parent = transform;
		GunsModel model = gun.AddComponent<GunsModel>();
		model.GunName = gunName;
		model.ZoomProgBarUI = zoom;
		model.RangeProgBarUI = range;
		model.StabilityProgBarUI = stability;
		model.ClipSizeProgBarUI = clipSize;
		model.gunZoomMin = zoom[0];
		model.gunRangeMin = range[0];
		model.gunStabilityMin = stability[0];
		model.gunClipSizeMin = clipSize[0];
		model.ZoomCost = model.RangeCost = model.StabilityCost = model.ClipSizeCost = new int[] { 0, costStep, costStep * 2 };
		model.CoinRateOfGunBuy = coins;
		model.DiamondRateOfGunBuy = diamonds;
		return gun;
	}

	public int GetGunIndex()
	{
		return gunIndex;
	}

	public GunsModel GetGunModel()
	{
		return GunModelArray[gunIndex].GetComponent<GunsModel>();
	}

	public string GetSelectedGun()
	{
		return PlayerPrefs.GetString("SelectedGun", "Gun0");
	}

	/// <summary>
	/// The fully upgraded value is the last progress entry; a gun without upgrades keeps its first
	/// play value.
	/// </summary>
	public int get_max_zoom(int gun)
	{
		GunsModel model = GunModelArray[gun].GetComponent<GunsModel>();
		return model.ZoomProgBarUI.Length > 0 ? model.ZoomProgBarUI[model.ZoomProgBarUI.Length - 1] : model.gunZoomMin;
	}

	public int get_max_stability(int gun)
	{
		GunsModel model = GunModelArray[gun].GetComponent<GunsModel>();
		return model.StabilityProgBarUI.Length > 0 ? model.StabilityProgBarUI[model.StabilityProgBarUI.Length - 1] : model.gunStabilityMin;
	}

	public int get_max_clip_size(int gun)
	{
		GunsModel model = GunModelArray[gun].GetComponent<GunsModel>();
		return model.ClipSizeProgBarUI.Length > 0 ? model.ClipSizeProgBarUI[model.ClipSizeProgBarUI.Length - 1] : model.gunClipSizeMin;
	}

	/// <summary>
	/// Shows the current gun's zoom, range, stability and clip size at their upgrade index on the
	/// gun screen's stat labels.
	/// </summary>
	public void UpdateGunStatsUI()
	{
		GunsModel model = GetGunModel();
		for(int i = 0; i < statLabels.Length; i++)
		{
			model.SplitGunStatsValue(i);
			GameObject.Find(statLabels[i]).GetComponent<UILabel>().text = model.GetGunArrayReadValues().Split('-')[0];
		}
	}
}
