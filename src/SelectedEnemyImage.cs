/*
 * Sets the portrait texture of this UITexture once at start from terroristType. Terroisttype1
 * follows the scene's ReplaceTerroristMaterial: randomTexture 0 shows texArray[0] and any other
 * value shows texArray[1]. None shows texArray[0]. Terroisttype2 and Terroisttype3 leave the
 * texture as it was.
 */
using UnityEngine;

public class SelectedEnemyImage : MonoBehaviour {
    private UITexture tex;
    public Texture2D[] texArray;
    public enum Type { Terroisttype1, Terroisttype2, Terroisttype3, None }
    public Type terroristType;

    void Start() {
        if (tex == null)
        {
            tex = gameObject.GetComponent<UITexture>();
        }
        if (terroristType == Type.Terroisttype1)
        {
            ReplaceTerroristMaterial script = GameObject.FindObjectOfType<ReplaceTerroristMaterial>();
            Debug.Log("sadsadasdsad"+script.randomTexture);
            if (script.randomTexture == 0)
            {
                Debug.Log("UNIFORM IS 1");
                tex.mainTexture = texArray[0];
            }
            else
            { 
                Debug.Log("UNIFORM IS 2");
                tex.mainTexture = texArray[1];
            }
        }
        else if(terroristType == Type.None)
        {
            tex.mainTexture = texArray[0];
        }
       
    }

    void Update() {
        
	}
}
