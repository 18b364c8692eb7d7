/*
 * Scene singleton holding the Inspector-set boxer roster and remembering which roster entry was
 * last shown for the player and for the AI; Awake publishes instance, so readers must run after
 * it.
 */
using System.Collections.Generic;
using UnityEngine;

public class BoxersInfo : MonoBehaviour
{
    [System.Serializable]
    public struct BoxerInfo
    {
        public string Name;
        public int Age;
        public int Weight;
        public float Height;
        public Material skinMaterial;
        public Material clothMaterial;
    }

    public static BoxersInfo instance;

    public List<BoxerInfo> Boxers;

    /// <summary>
    /// Zero-based roster indices, one below the one-based fighter ids kept in PlayerPrefs.
    /// </summary>
    public int bIndex;
    public int bIndexIA;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
    }

    public void StoreDataSelectedBoxer(int boxerIndex, bool isIA)
    {
        if (!isIA)
        {
            bIndex = boxerIndex;
        }
        else
        {
            bIndexIA = boxerIndex;
        }
    }
}
