using UnityEngine;

public class MuzzleFlashDisabler : MonoBehaviour {
    int counter;
    int temp;
    public void MuzzleFlashOnner()
    {
        counter = 0;
        // Int Random.Range excludes its upper bound, so the flash blinks off 2 to 6 times and ends
        // hidden.
        temp = Random.Range(2, 7);
        Invoke("Abc", 0.05f);
    }

    void Abc()
    {
        CancelInvoke("Abc");
        this.gameObject.GetComponent<MeshRenderer>().enabled = false;
        counter++;
        if (counter >= temp)
        {
            CancelInvoke("Xyz");
        }
        else
        {
            Invoke("Xyz", 0.05f);
        }
        
        
    }

    void Xyz()
    {
        CancelInvoke("Xyz");
        this.gameObject.GetComponent<MeshRenderer>().enabled = true;
        Invoke("Abc", 0.09f);
    }
}
