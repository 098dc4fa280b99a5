/*
 * Blinks this object's mesh renderer. MuzzleFlashOnner picks 2 to 6 blinks. HideFlash and
 * ShowFlash then schedule each other, showing for 0.09 s and hiding for 0.05 s, until the hide
 * count reaches that pick.
 */
using UnityEngine;

public class MuzzleFlashDisabler : MonoBehaviour {
    int counter;
    int blinks;
    public void MuzzleFlashOnner()
    {
        counter = 0;
        // Example: blinks 3 hides at counts 1, 2 and 3; the third hide queues no show, leaving the
        // flash off.
        blinks = Random.Range(2, 7);
        Invoke("HideFlash", 0.05f);
    }

    void HideFlash()
    {
        CancelInvoke("HideFlash");
        this.gameObject.GetComponent<MeshRenderer>().enabled = false;
        counter++;
        if (counter >= blinks)
        {
            CancelInvoke("ShowFlash");
        }
        else
        {
            Invoke("ShowFlash", 0.05f);
        }
        
        
    }

    void ShowFlash()
    {
        CancelInvoke("ShowFlash");
        this.gameObject.GetComponent<MeshRenderer>().enabled = true;
        Invoke("HideFlash", 0.09f);
    }
}
