// Stand-in for the UI widget kit: labels, sprites, panels, sliders, textures and tweens. Each widget
// says on standard output what the player would see change.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    string shown;

    public string text
    {
        get { return shown; }
        set { if (value != shown) Debug.Log("[label " + name + "] " + value); shown = value; }
    }
}

public class UISprite : MonoBehaviour
{
    string sprite;
    Color tint = Color.white;

    public string spriteName
    {
        get { return sprite; }
        set { if (value != sprite) Debug.Log("[sprite " + name + "] " + value); sprite = value; }
    }

    public Color color
    {
        get { return tint; }
        set { if (value != tint) Debug.Log("[sprite " + name + "] colour " + value); tint = value; }
    }
}

public class UIPanel : MonoBehaviour
{
    float shownAlpha = 1f;

    public float alpha
    {
        get { return shownAlpha; }
        set { if (value != shownAlpha) Debug.Log("[panel " + name + "] alpha " + value); shownAlpha = value; }
    }
}

public class UISlider : MonoBehaviour
{
    public float value;
}

public class UITexture : MonoBehaviour
{
    Texture texture;

    public Texture mainTexture
    {
        get { return texture; }
        set { if (value != texture) Debug.Log("[texture " + name + "] shows " + (value == null ? "nothing" : value.name)); texture = value; }
    }
}

public class UITweener : MonoBehaviour
{
    // The way the tween last played: true forward (in), false back (out).
    public bool forward;

    public void Play(bool forward)
    {
        this.forward = forward;
        Debug.Log("[tween " + name + "] plays " + (forward ? "forward" : "back"));
    }
}

public class TweenPosition : UITweener { }

public class TweenRotation : UITweener { }
