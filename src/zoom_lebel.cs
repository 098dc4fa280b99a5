/*
 * Shows the zoom level as "Nx" with a red x. The slider's 0 to 1 value is scaled from 1 up to a
 * maximum derived from the equipped gun's zoom.
 */
using UnityEngine;

public class zoom_lebel : MonoBehaviour {
	public UISlider slider_script;
	public UILabel label_of_zoom;
	private int max_zoom_value;

	// Use this for initialization
	void Start () {
		int zoom_slot;
		
		GunsModel model_ob = Singleton<WeaponsController>.Instance.GetGunModel();
		if(model_ob!=null)
		{
			zoom_slot = Singleton<WeaponsController>.Instance.GetGunModel().GetGunZoom();
		}
		else
		{
			zoom_slot  = 31;
		}
		
		
		
		// Example with integer division: zoom 62 gives slot 2, temp 43, temp2 17/3 = 5 and a
		// maximum of 3-5+6 = 4. With no gun, 31 gives slot 1, temp 40, temp2 6 and a maximum of 3.
		zoom_slot /= 31;
		
		int temp = 40 +(zoom_slot-1)*3;
		int temp2 = 60-temp;
		temp2 /=3;
		max_zoom_value = 3-temp2 + 6;
	}
	
	// Update is called once per frame
	void Update () {
		// Example: slider 0.5 with a maximum of 3 gives 1 + 0.5*2 = 2, shown as "2x".
		float zoom = 1+(slider_script.value * (max_zoom_value-1));
		label_of_zoom.text = zoom.ToString("0") + "[FF0000]x[-]";
	}
}
