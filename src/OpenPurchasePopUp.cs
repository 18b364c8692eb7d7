/*
 * Counts enables across all instances through a static counter and shows popUp on each times-th
 * one, unless the "topsecret" flag is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpenPurchasePopUp : MonoBehaviour {
    public GameObject popUp;

    public int times = 3;

    static int count = 0;
    void OnEnable()
    {
        if (SerializationManager.ReadFileBool("topsecret", false))
        {
            return;
        }
        count++;
        if(count >= times)
        {
            popUp.SetActive(true);
            count = 0;
        }
    }

}
