/*
 * Hides this object's GUITexture when clicked and records that in a static flag, so later Start
 * calls hide it too.
 */
using UnityEngine;

public class helper : MonoBehaviour {

	// Use this for initialization
	public static bool locked = false;

	void Start () {

	if (locked){
		gameObject.GetComponent<GUITexture>().enabled = false;
	}
		

		
	}
	
	void  OnMouseUp () {	
				locked = true; 
	 			gameObject.GetComponent<GUITexture>().enabled = false;
	 
		
	}
}
