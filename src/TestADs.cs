/*
 * Empty MonoBehaviour; its Start and Update do nothing.
 */
using UnityEngine;

public class TestADs : MonoBehaviour {

	void Start () {
	    
	}
	
	void Update () {
	
	}
}
