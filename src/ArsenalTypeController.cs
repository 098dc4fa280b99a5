using UnityEngine;

/// <summary>
/// The arsenal bar: shows a gun and its buy button.
/// </summary>
public class ArsenalTypeController : MonoBehaviour {

	public GameObject buyBtn;
	GameObject shownGun;

	/// <summary>
	/// Makes the named gun current and shows it; a gun never played before gets its first play
	/// values as its stats.
	/// </summary>
	public void InitializeGun(string gunName)
	{
		WeaponsController weapons = Singleton<WeaponsController>.Instance;
		for(int i = 0; i < weapons.GunModelArray.Length; i++)
		{
			if(weapons.GunModelArray[i].GetComponent<GunsModel>().GunName == gunName)
			{
				weapons.gunIndex = i;
			}
		}
		GunsModel gun = weapons.GetGunModel();
		if(!PlayerPrefs.HasKey(gunName + "Zoom"))
		{
			gun.SetGunZoom(gun.gunZoomMin);
			gun.SetGunRange(gun.gunRangeMin);
			gun.SetGunStability(gun.gunStabilityMin);
			gun.SetGunClipSize(gun.gunClipSizeMin);
		}
		Destroy(shownGun);
		shownGun = Instantiate(weapons.GunModelArray[weapons.GetGunIndex()]) as GameObject;
		shownGun.transform.parent = transform;
		weapons.UpdateGunStatsUI();
	}

	/// <summary>
	/// Removes the shown gun when it is not the selected one.
	/// </summary>
	public void CheckToDestroyPreGunIfNotBuy()
	{
		if(Singleton<WeaponsController>.Instance.GetGunModel().GunName != Singleton<WeaponsController>.Instance.GetSelectedGun())
		{
			Destroy(shownGun);
		}
	}

	public void BuyBtnshowOrHide(bool show)
	{
		buyBtn.SetActive(show);
	}
}
