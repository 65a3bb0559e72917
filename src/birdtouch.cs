/*
 * On each Fire1 press, casts a zero-length ray at the clicked world point. A hit on a Bird-tagged
 * collider calls its BirdLogic.Struck and plays the lightning sound.
 */
using UnityEngine;

public class birdtouch : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {

		if(Input.GetButtonDown("Fire1")){
			
			Vector3 clickPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			RaycastHit2D hit = Physics2D.Raycast (clickPos, Vector2.zero);
						
			if(hit.collider != null && hit.collider.tag == "Bird"){
				
				hit.collider.GetComponent<BirdLogic>().Struck();     
				SoundManager.instance.PlaySound(Enums.Sounds.Lightning);
				
			}
			
		}
		
	}
	
}
