/*
 * Turns the player's contacts into shared game state: touching Ground sets Moving.isGrounded and
 * leaving it clears it, hazard tags end the game, and chili or berry pickups raise GameManager
 * counters.
 */
using UnityEngine;

public class Player : MonoBehaviour {

	// On Collision Enter with Rigidbody
	void OnCollisionEnter2D (Collision2D coll)
	{
        // The tags "Kuolema" and "Puska" end the run whether met as a solid collision or as a
        // trigger.
        if (coll.gameObject.tag == "Kuolema" || coll.gameObject.tag == "Puska")
        {
            GameManager.ended = true;
        }
        else if (coll.gameObject.tag == "Ground")
        {
            Moving.isGrounded = true;
        }
	}

	void OnCollisionExit2D (Collision2D coll)
	{
        if (coll.gameObject.tag == "Ground")
        {
            Moving.isGrounded = false;
        }
	}

	// On a Trigger Enter with Collider
	void OnTriggerEnter2D(Collider2D collider)
	{
        if (collider.gameObject.tag == "Chili")
        {
            GameManager.chiliCount++;
            // The collider is disabled first because Destroy only takes effect after the frame, so
            // the same pickup cannot be counted twice.
            collider.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            Destroy(collider.gameObject);
            PlaySound(0);
        }
        else if (collider.gameObject.tag == "Berry")
        {
            GameManager.berryPoints += 100;
            GameManager.berriesCollected ++;
            collider.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            Destroy(collider.gameObject);
            PlaySound(1);
        }
        else if (collider.gameObject.tag == "Kuolema" || collider.gameObject.tag == "Puska")
        {
            GameManager.ended = true;
        }
    }
    public AudioClip[] audioClips;
    void PlaySound(int clip)
    {
        audio.clip = audioClips[clip];
        audio.Play();
    }
}
