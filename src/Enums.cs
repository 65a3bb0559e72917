/*
 * Lists the sound identifiers passed to SoundManager.PlaySound.
 */
using UnityEngine;

public class Enums : MonoBehaviour {

	/// <summary>
	/// Values are 0 to 3 in declaration order, so reordering changes the numbers behind existing
	/// uses.
	/// </summary>
	public enum Sounds {
		LevelSelectSound,
		MenuMusic,
		GameMusic,
		Lightning
	}
}
