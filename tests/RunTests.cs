/*
 * Drives level 1 of the Unity runner game as end-to-end xUnit tests through the Game harness. Each
 * test calls Game.Start(1), then advances time with Game.Run scripts of frames, clicks, touches
 * and typing, or waits on a condition with Game.Until. It then checks physics, the statics of
 * Moving and GameManager, HUD output from Host.Show, and PlayerPrefs. Static game state and
 * PlayerPrefs carry over between tests, so the high-score test seeds its own table and sets Score5
 * back at the end.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class RunTests
{
    /// <summary>
    /// Evaluated on each access, so it always resolves the player of the most recently started run.
    /// </summary>
    static Rigidbody2D Body => Game.Get<Rigidbody2D>("Player");

    /// <summary>
    /// Moves the transform directly, bypassing physics; y is fixed at 0.5 and the body's velocity
    /// is left as it was.
    /// </summary>
    static void Teleport(float x) => GameObject.Find("Player").transform.position = new Vector3(x, 0.5f, 0);

    [Fact]
    public void RunStartsWithBoostRollsAtDefaultSpeedScoresDistanceAndStallsAtTheBox()
    {
        Game.Start(1);
        Assert.True(Moving.alkuBoosti && Game.Get<Animation>("Player").isPlaying);
        Assert.True(Body.velocity.x > 25 && Body.velocity.y > 0);
        // One frame is enough for the start boost flag to clear.
        Game.Run("frames 1");
        Assert.False(Moving.alkuBoosti);

        Game.Until(() => Moving.isGrounded);
        Game.Run("frames 10");
        Assert.InRange(Body.velocity.x, 9.5f, 10.5f);

        int points = GameManager.Points;
        Game.Run("frames 10");
        // Ten frames at running speed add exactly ten points. After stepping three units back,
        // five frames add nothing, so the score is checked to follow forward progress rather than
        // elapsed time.
        Assert.Equal(points + 10, GameManager.Points);
        Teleport(Game.At("Player").x - 3);
        Game.Run("frames 5");
        Assert.Equal(points + 10, GameManager.Points);

        // Past x 158 the box stops the player, and a velocity of exactly zero marks the stall.
        Game.Until(() => Game.At("Player").x > 158 && Body.velocity.x == 0);
        float stalled = Time.time;
        Game.Until(() => GameManager.ended);
        // The run must end about four seconds after the stall, with the game frozen at timeScale
        // 0.
        Assert.InRange(Time.time - stalled, 4, 4.2f);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void PickupsCountAndHazardsEndTheRun()
    {
        Game.Start(1);
        // Coins persist in PlayerPrefs across runs, so the later wait is for one more than this
        // starting value.
        int coins = PlayerPrefs.GetInt("coins");
        Game.Until(() => GameManager.chiliCount == 1);
        Assert.Contains("audio: Chili on Player", Game.Out.ToString());
        var particles = Game.Get<ParticleSystem>("BoostParticles");
        // Emission turning on and then off brackets the chili boost, during which chiliCount is
        // back to 0.
        Game.Until(() => particles.enableEmission);
        Assert.Equal(0, GameManager.chiliCount);
        Game.Until(() => !particles.enableEmission);
        Assert.True(Body.velocity.x > 25);

        Game.Until(() => GameManager.berriesCollected == 2);
        Assert.Equal(200, GameManager.berryPoints);
        Game.Until(() => PlayerPrefs.GetInt("coins") == coins + 1);
        Assert.Null(GameObject.Find("Diamond"));

        Game.Until(() => GameObject.Find("Box") != null && Game.At("Player").x > 158);
        // The box is touched at its on-screen position, and the run then ends with the player
        // below y -10.
        Game.Run($"touch {Game.ScreenOf("Box")} began;frames 1");
        Game.Until(() => GameManager.ended);
        Assert.True(Game.At("Player").y < -10);

        // A fresh run is teleported to x 300 and must end before the player passes x 320, with 100
        // passed as Until's bound.
        Game.Start(1);
        Game.Until(() => Moving.isGrounded && Game.At("Player").x > 30);
        Teleport(300);
        Game.Until(() => GameManager.ended, 100);
        Assert.True(Game.At("Player").x < 320);
    }

    [Fact]
    public void HudFollowsTheRunAndAHighScoreIsSavedInTheTopFive()
    {
        // Score 300 sits third in this table, so a run scoring 301 to 4000 goes in third. That
        // pushes P3 and P4 down and drops P5.
        string[] names = { "First", "Second", "Third", "Fourth", "Fifth" };
        for (int i = 0; i < 5; i++)
        {
            PlayerPrefs.SetString(names[i], "P" + (i + 1));
            PlayerPrefs.SetInt("Score" + (i + 1), new[] { 5000, 4000, 300, 200, 100 }[i]);
        }
        Game.Start(1);
        Game.Until(() => GameManager.chiliCount == 1);
        string screen = Host.Show();
        // HUD boxes are matched by exact rectangles: the chili count at y 5 and the points at y
        // 20.
        Assert.Contains("Box (65, 5, 85, 85) \"1\"", screen);
        Assert.Contains($"Box (65, 20, 100, 100) \"{GameManager.Points}\"", screen);
        Game.Until(() => GameManager.berriesCollected == 2);
        Game.Run("frames 1");
        // Two berries add 200 berry points, which the Score text includes on top of Points.
        Assert.Equal($"Score {GameManager.Points + 200}", Game.Get<GUIText>("Score").text);
        Assert.Equal($"Distance {(int)Game.At("Player").x}", Game.Get<GUIText>("Distance").text);

        Game.Until(() => GameManager.ended);
        int points = GameManager.Points;
        Assert.InRange(points, 301, 4000);
        // Fifteen backspaces clear any default name before Ann is typed into the field at (526,
        // 343).
        Game.Run("frames 1;click 580 362;type " + new string('\b', 15) + "Ann;frames 1");
        Assert.Contains("TextField (526, 343, 110, 30) \"Ann\"", Host.Show());
        Game.Run("click 590 328;frames 1");
        Assert.Equal((0, 1f), (Application.loadedLevel, Time.timeScale));
        Assert.Equal(("P2", "Ann", "P3", "P4"), (PlayerPrefs.GetString("Second"), PlayerPrefs.GetString("Third"), PlayerPrefs.GetString("Fourth"), PlayerPrefs.GetString("Fifth")));
        Assert.Equal((4000, points, 300, 200), (PlayerPrefs.GetInt("Score2"), PlayerPrefs.GetInt("Score3"), PlayerPrefs.GetInt("Score4"), PlayerPrefs.GetInt("Score5")));

        // With Score5 at 100000 no run qualifies, so no name field appears. The same click still
        // returns to level 0, and the click at (256, 360) loads level 1 again.
        PlayerPrefs.SetInt("Score5", 100000);
        Game.Start(1);
        Game.Until(() => GameManager.ended);
        Game.Run("frames 1");
        Assert.DoesNotContain("TextField (526", Host.Show());
        Game.Run("click 590 328;frames 1");
        Assert.Equal((0, 1f, false), (Application.loadedLevel, Time.timeScale, GameManager.ended));
        Game.Run("click 256 360;frames 20");
        Assert.Equal(1, Application.loadedLevel);
        PlayerPrefs.SetInt("Score5", 0);
    }

    [Fact]
    public void CameraFollowsAndZoomsBackgroundMovesBoxShakesTrailShowsInTheAir()
    {
        Game.Start(1);
        float highest = 0, playerHighest = 0;
        var camera = Camera.main;
        // Over 150 frames, the rig peaks at exactly y 10 while the player rises above 12. The
        // background tracks half the player's x, and the trail is on exactly while airborne.
        for (int i = 0; i < 150; i++)
        {
            Game.Run("frames 1");
            highest = Math.Max(highest, Game.At("CameraRig").y);
            playerHighest = Math.Max(playerHighest, Game.At("Player").y);
            Assert.InRange(camera.orthographicSize, 5, 8);
            Assert.Equal(Game.At("Player").x / 2, Game.At("Background").x, 3);
            Assert.Equal(!Moving.isGrounded, Game.Get<TrailRenderer>("Trail").enabled);
        }
        Assert.Equal(10, highest);
        Assert.True(playerHighest > 12);
        Game.Until(() => Moving.isGrounded);
        Game.Run("frames 60");
        Assert.False(Game.Get<TrailRenderer>("Trail").enabled);
        Assert.Equal(8, camera.orthographicSize, 1);
        // At speed 10 the follow lags by about speed times its smooth time of 0.2.
        Assert.InRange(Game.At("Player").x + 5 - Game.At("CameraRig").x, 1.5f, 2);

        Game.Until(() => Game.At("Player").x > 158 && Body.velocity.x == 0);
        // Striking the box offsets the camera locally, and that offset is back to zero within 16
        // frames.
        Game.Run($"touch {Game.ScreenOf("Box")} began;frames 1");
        Assert.Null(GameObject.Find("Box"));
        Assert.NotEqual(Vector3.zero, camera.transform.localPosition);
        Game.Run("frames 16");
        Assert.Equal(Vector3.zero, camera.transform.localPosition);
    }

    [Fact]
    public void BirdsAreSpawnedAndStruckBoxExplodesKomodoSpawnsAndKills()
    {
        Game.Start(1);
        Game.Until(() => GameObject.Find("Bird") != null);
        // The bird appears while the player is between x 137 and 140.
        Assert.InRange(Game.At("Player").x, 137, 140);
        // The click on the bird falls between two presses of PauseButton. Afterwards the bird is
        // gone and the Lightning sound has played.
        Game.Run($"press PauseButton;click {Game.ScreenOf("Bird")};press PauseButton");
        Assert.Null(GameObject.Find("Bird"));
        Assert.Contains("audio: Lightning on SoundManager", Game.Out.ToString());

        Game.Until(() => Game.At("Player").x > 158);
        Game.Run($"touch {Game.ScreenOf("Box")} began;frames 20");
        Assert.Null(GameObject.Find("Box"));

        // No Komodo exists at x 215. At x 250 one appears at x 270, twenty units ahead, and the
        // run then ends.
        Teleport(215);
        Game.Run("frames 1");
        Assert.Null(GameObject.Find("Komodo"));
        Teleport(250);
        Game.Run("frames 1");
        Assert.Equal(new Vector3(270, 0.5f, 0), Game.At("Komodo"));
        Game.Until(() => GameManager.ended, 100);
    }

    [Fact]
    public void EndedRunUploadsItsScoreOnceThroughTheProxy()
    {
        // Listens on Game.Port and records each request as its raw URL, a '?', and its body.
        var listener = new HttpListener();
        listener.Prefixes.Add($"http://*:{Game.Port}/");
        listener.Start();
        var posts = new ConcurrentQueue<string>();
        // The loop has no exit of its own and keeps serving until the listener is closed in
        // finally.
        Task.Run(() =>
        {
            while (true)
            {
                var context = listener.GetContext();
                posts.Enqueue(context.Request.RawUrl + "?" + new StreamReader(context.Request.InputStream).ReadToEnd());
                context.Response.Close();
            }
        });
        try
        {
            Game.Start(1);
            GameManager.playername = "Ann";
            Game.Until(() => GameManager.ended);
            // Thirty frames after the end, exactly one post must have arrived, carrying the name,
            // score, berries and distance.
            Game.Run("frames 30");
            string expected = $"http://scores.example/data/sethighscore.php?name=Ann&score={GameManager.currentPoints}&berries=2&distance={GameManager.meteresTravelled}";
            Assert.Equal(new[] { expected }, posts);
        }
        finally
        {
            listener.Close();
            // Resets the static name, which would otherwise carry into later runs.
            GameManager.playername = "";
        }
    }
}
