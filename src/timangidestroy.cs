/*
 * When a Player-tagged collider enters, this reports one diamond to GM and plays a sound. It then
 * deactivates itself, so it counts only once.
 */
using UnityEngine;

public class timangidestroy : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D col) {
		
		if (col.tag == "Player"){
			
		GM.instance.CollectedDiamondInLevel(1);
			SoundManager.instance.PlaySound(Enums.Sounds.LevelSelectSound);
			this.gameObject.SetActive(false);
		}
		
	}
	
}
