/*
 * Grants a boost once: a Player-tagged collider entering sets Moving.boosthelper and destroys this
 * pickup.
 */
using UnityEngine;



public class CrystalBoost : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.tag == "Player"){
		Moving.boosthelper = true;
		Destroy(gameObject);
		}
	}

}
