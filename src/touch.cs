/*
 * Each frame with at least one touch, casts a zero-length ray at the first touch's world point.
 * Any Box-tagged collider it hits gets BoxExplosion.Explode, and this repeats for as long as the
 * touch is held.
 */
using UnityEngine;

public class touch : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {

		if (Input.touchCount > 0) {
			 
 				Touch theTouch = Input.GetTouch(0);
	            Vector3 tapCoord = Camera.main.ScreenToWorldPoint(theTouch.position);
 		        RaycastHit2D hit = Physics2D.Raycast(tapCoord, Vector2.zero);
 		
				
				if(hit.collider != null && hit.collider.tag == "Box"){
				
		
					hit.collider.GetComponent<BoxExplosion>().Explode();
		
				}

		
		}
		
	}
	
}
