using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Static lists shared with ScorePlayerName and ScorePoints, which read them by matching index each
/// frame.
/// </summary>
public class MainmenuHighscoreButtons : MonoBehaviour {

	public static List<string> players = new List<string>();
	public static List<string> points = new List<string>();
}
