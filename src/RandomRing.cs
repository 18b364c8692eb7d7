/*
 * On Start gives this renderer a random material from mats; the int range excludes mats.Length.
 */
using UnityEngine;

public class RandomRing : MonoBehaviour
{
    public Material[] mats;

    void Start()
    {
        gameObject.GetComponent<MeshRenderer>().material = mats[Random.Range(0, mats.Length)];
    }
}
