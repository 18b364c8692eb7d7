using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// m_isSkybox is never assigned here, so it stays false and the ring texture is always used.
/// </summary>
public class EnviromentTextureChanger : MonoBehaviour {

    private bool m_isSkybox;

    void Start()
    {        
        var myRend = GetComponent<MeshRenderer>();

        // Upper bound is exclusive: ids 0 to MAX_ENVIROMENTS - 1, so both texture arrays need an
        // entry per enviroment.
        var id = Random.Range(0, GameController.MAX_ENVIROMENTS);


        myRend.sharedMaterial.mainTexture = m_isSkybox ?
            Textures.instance.Enviroments[id]
            : Textures.instance.Rings[id];        
    }
    
}
