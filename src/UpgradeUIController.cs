using UnityEngine;

/// <summary>
/// The upgrade bar: the foreground of each stat's upgrade slot.
/// </summary>
public class UpgradeUIController : MonoBehaviour {

	public GameObject zoomForeGroundBG;
	public GameObject rangeForeGroundBG;
	public GameObject stabilityForeGroundBG;
	public GameObject clipSizeForeGroundBG;

	public void ForeGroundBGShowOrHide(bool zoom, bool range, bool stability, bool clipSize)
	{
		zoomForeGroundBG.SetActive(zoom);
		rangeForeGroundBG.SetActive(range);
		stabilityForeGroundBG.SetActive(stability);
		clipSizeForeGroundBG.SetActive(clipSize);
	}
}
