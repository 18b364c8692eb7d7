/*
 * Scene singleton holding texture arrays for skins, shorts, rings and environments; Awake
 * publishes instance for readers.
 */
using UnityEngine;

public class Textures : MonoBehaviour
{
    public static Textures instance;

    public Texture2D[] Skins;

    public Texture2D[] Shorts;

    public Texture2D[] Rings;

    public Texture2D[] Enviroments;

    void Awake()
    {
        instance = this;
    }
}
