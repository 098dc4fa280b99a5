/*
 * Links a UI slider to scoped aiming. Each slider change is passed to the input controller. When
 * the value moves from zero to positive, or back to zero, the scope overlay and the crosshair
 * swap, the gun's Zoom is called and the zoom sound plays. Awake takes GunHanddle from fpscInput's
 * object, replacing any reference set in the Inspector.
 */
using UnityEngine;

public class SliderValueReceiver : MonoBehaviour {
    float sliderValue;
    private float currentFOV;
    public UISlider slider1;
    public GunHanddle gunHanddle;
    public GameObject scopee;
    public GameObject crossHair;
    public FPSInputController fpscInput;    
    private float BarValue;
    // Use this for initialization

    void Awake()
    {
        gunHanddle = fpscInput.GetComponent<GunHanddle>();
    }

	void Start () {
        currentFOV = Camera.main.fieldOfView;       
        sliderValue = 0;       
	}

    void FixedUpdate()
    {
    }

    // Update is called once per frame
	void Update () {
       
	}

    public void OnSliderChange()
    {
        sliderValue = slider1.value;
        fpscInput.IncreseSliderValue(sliderValue);
        // The scope's active state is part of each condition, so Zoom runs only when the value
        // crosses zero, not on every change while the slider stays above zero.
        if (sliderValue > 0 && !scopee.activeInHierarchy)
        {
            scopee.SetActive(true);
            crossHair.SetActive(false);
            gunHanddle.Zoom();
            GameObject.Find("SoundHandler").GetComponent<GamePlaySoundHandler>().SoundToPlay("zoom");
        }
        else if (sliderValue == 0 && scopee.activeInHierarchy)
        {
            scopee.SetActive(false);
            crossHair.SetActive(true);
            gunHanddle.Zoom();
            GameObject.Find("SoundHandler").GetComponent<GamePlaySoundHandler>().SoundToPlay("zoom");
        }
        if (slider1.value == 0.1f)
        { }
        else if (slider1.value == 0.2f)
        { }
    }
}
