// Stand-in for the first-person kit's gun and input controller: the scope zoom of the main camera.
using UnityEngine;

public class GunHanddle : MonoBehaviour
{
    public float normalFieldOfView = 60f;
    public float zoomedFieldOfView = 10f;
    // How far the scope zooms in, 0 to 1; the zoom slider sets it.
    public float zoomLevel = 1f;
    bool zoomed;

    public void Zoom()
    {
        zoomed = !zoomed;
        ShowZoom();
    }

    internal void ShowZoom()
    {
        Camera.main.fieldOfView = zoomed ? normalFieldOfView - (normalFieldOfView - zoomedFieldOfView) * zoomLevel : normalFieldOfView;
    }
}

public class FPSInputController : MonoBehaviour
{
    public void IncreseSliderValue(float value)
    {
        GunHanddle gun = GetComponent<GunHanddle>();
        gun.zoomLevel = value;
        gun.ShowZoom();
    }
}
