/*
 * Hides its own object whenever it is enabled and the saved "topsecret" flag reads true.
 */
using UnityEngine;

public class HideBrunoButton : MonoBehaviour
{
    void OnEnable()
    {
        var param = SerializationManager.ReadFileBool("topsecret", false);
        if(param)
        {
            gameObject.SetActive(false);
        }        
    }
}
