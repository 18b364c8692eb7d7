/*
 * Each frame forwards virtual-stick input from CnControls to controllerJS by SendMessage, so the
 * receiver needs methods with these exact names.
 */
using UnityEngine;

public class InputReader : MonoBehaviour {

    public GameObject controllerJS;

    void Start () {
	
	}
	
	void Update () {
        // Horizontal maps to x and Vertical to z with y fixed at 0, giving a ground-plane move
        // vector.
        controllerJS.SendMessage("Move", new Vector3(CnControls.CnInputManager.GetAxis("Horizontal"), 0, CnControls.CnInputManager.GetAxis("Vertical")));
        if (CnControls.CnInputManager.GetButtonDown("regular"))
        {
            // Each press picks one of two punch variants at roughly even odds.
            if (Random.Range(0f, 1f) > 0.5f)
            {
                controllerJS.SendMessage("Regular1");
            }
            else
            {
                controllerJS.SendMessage("Regular2");
            }
        }


        if (CnControls.CnInputManager.GetButtonDown("upper"))
        {
            if (Random.Range(0f, 1f) > 0.5f)
            {
                controllerJS.SendMessage("Upper1");
            }
            else
            {
                controllerJS.SendMessage("Upper2");
            }
        }

        // Cover is sent every frame, true while held and false otherwise, so the receiver always
        // tracks the button state.
        if (CnControls.CnInputManager.GetButton("cover"))
        {
            controllerJS.SendMessage("Cover1",true);
        }else
        {
            controllerJS.SendMessage("Cover1", false);
        }
    }
}
