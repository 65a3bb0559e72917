/*
 * Opens the end-game menu through GM whenever a Player-tagged collider enters this trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DestroyPlayer : MonoBehaviour
{
	void OnTriggerEnter2D(Collider2D col)
	{

		if (col.tag == "Player")
		{
			GM.instance.EndGameMenu();

		}
	}
}
