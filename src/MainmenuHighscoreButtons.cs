/*
 * Loads saved high-score names and scores into two static lists, kept in the same order for other
 * scripts to show.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainmenuHighscoreButtons : MonoBehaviour {

	public static List<string> players = new List<string>();
	public static List<string> points = new List<string>();

	// The saved top five, slots with a score only.
	void Start () {
		string[] names = {"First", "Second", "Third", "Fourth", "Fifth"};
		players.Clear();
		points.Clear();
		for (int i = 0; i < names.Length; i++) {
			// Missing keys read as 0, so empty slots are skipped and later entries move up.
			if (PlayerPrefs.GetInt("Score" + (i + 1)) > 0) {
				players.Add(PlayerPrefs.GetString(names[i]));
				points.Add(PlayerPrefs.GetInt("Score" + (i + 1)).ToString());
			}
		}
	}
}
