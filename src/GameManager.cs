using UnityEngine;

/// <summary>
/// The run's shared counters; Start begins a run and Update keeps the score and distance.
/// </summary>
public class GameManager : MonoBehaviour {

	public static int Points;
	public static int chiliCount;
	public static int berryPoints;
	public static int berriesCollected;
	public static int meteresTravelled;
	public static float currentPoints;
	public static string playername = "";

	// One flag with UserInterface.ended, which draws the end menu from it.
	public static bool ended {
		get { return UserInterface.ended; }
		set { UserInterface.ended = value; }
	}

	public Transform player;
	private float startX;

	void Start () {
		Points = 0;
		chiliCount = 0;
		berryPoints = 0;
		berriesCollected = 0;
		meteresTravelled = 0;
		currentPoints = 0;
		ended = false;
		Time.timeScale = 1;
		Moving.gameStarted = true;
		Moving.alkuBoosti = true;
		startRolling.startRoll = true;
		startX = player.position.x;
	}

	void Update () {
		currentPoints = Points + berryPoints;
		// Whole units right of the starting point.
		meteresTravelled = (int)(player.position.x - startX);
	}
}
