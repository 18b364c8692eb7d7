/*
 * Gives the assigned chair material a random texture from texz on Awake.
 */
using UnityEngine;

public class RandomChairs : MonoBehaviour
{
    public Material mat;
    public Texture[] texz;

    void Awake()
    {
        mat.mainTexture = texz[Random.Range(0, texz.Length)];

    }
}
