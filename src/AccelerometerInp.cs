/*
 * Reads the device accelerometer every frame, logs x, keeps x, y and z as text and tilts this
 * object from x and negated y; the label shows z.
 */
using UnityEngine;

public class AccelerometerInp : MonoBehaviour {
    public GUIText x;
    public GUIText y;
    public GUIText z;
    private string xx, xt, yt, zt;
    void Update()
    {
        xx = Input.acceleration.x.ToString();
        print("VALUE OF X IS" + xx);
      
        xt = Input.acceleration.x.ToString();
        yt = Input.acceleration.y.ToString();
        zt = Input.acceleration.z.ToString();
        // Rotate adds to the current rotation, so a steady tilt keeps the object turning.
        transform.Rotate(Input.acceleration.x, -Input.acceleration.y, 0);
    }
    void OnGUI()
    {
        GUI.Label(new Rect(200, 600, 500, 500), "Yoiut s" + zt);
    }
}
