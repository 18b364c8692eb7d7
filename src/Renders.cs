/*
 * Scene singleton exposing short and skin sprite lists; Awake publishes instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class Renders : MonoBehaviour
{
    public static Renders instance;

    public List<Sprite> Shorts;
    public List<Sprite> Skins;

    void Awake()
    {
        instance = this;
    }
}
