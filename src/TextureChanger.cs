using UnityEngine;

public class TextureChanger : MonoBehaviour {

    private bool m_isIA;

	void Start ()
    {
        // Opponent models are recognised by "IA" in the parent's name, so renaming the parent
        // switches which id is used.
        m_isIA = transform.parent.name.Contains("IA");
        AssignTexture();
    }

    void AssignTexture()
    {
        var mesh = GetComponent<SkinnedMeshRenderer>();

        var key = m_isIA ? Constants.PlayerPrefs.IA : Constants.PlayerPrefs.CurrentFighter;
        var fighter = PlayerPrefs.GetInt(key, -1);
        if( fighter == -1)
        {
            Debug.LogError("Skin retrieve error " + m_isIA);
            return;
        }

        // Converts the one-based id to an array index; both texture arrays need an entry per
        // fighter. Slot 0 is the skin and slot 1 the cloth, as CharacterSelector assigns them.
        fighter--;
       
        // Reading .materials creates copies for this renderer, so shared materials stay unchanged.
        mesh.materials[0].mainTexture = Textures.instance.Skins[fighter];
        mesh.materials[1].mainTexture = Textures.instance.Shorts[fighter];        
    }
}
