/*
 * Asset type holding three integer ids; the headers show their intended ranges in the Inspector.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "CharactersID", menuName = "CustomScriptables/CharactersID")]
public class ScriptableCharacters : ScriptableObject
{
    [Header("0-11")]
    public int bodyMaterial;
    [Header("0-14")]
    public int clothMaterial;
    [Header("0-2")]
    public int bodyType;
}
