using UnityEngine;

/// <summary>
/// The recommendation popup: flags each stat of the current gun below the selected level's
/// recommendation, for the gun screen's pointers.
/// </summary>
public class RecommendationUIController : MonoBehaviour {

	public static bool isPointerWarningShow;
	public static bool is_zoom_WarningAlert;
	public static bool is_stability_WarningAlert;
	public static bool is_clipsize_WarningAlert;

	public void WarningRecommendation()
	{
		DescriptionModel desc = Singleton<DescriptionController>.Instance.getDescModel(Singleton<MissionController>.Instance.selectedLevel);
		GunsModel gun = Singleton<WeaponsController>.Instance.GetGunModel();
		is_zoom_WarningAlert = gun.GetGunZoom() < desc.zoom_recommended;
		is_stability_WarningAlert = gun.GetGunStability() < desc.stability_recommended;
		is_clipsize_WarningAlert = gun.GetGunClipSize() < desc.clipsize_recommended;
		isPointerWarningShow = is_zoom_WarningAlert || is_stability_WarningAlert || is_clipsize_WarningAlert;
	}
}
