/*
 * Drives the main menu and some levels through Game's scripted input and checks the results: level
 * tiles load after a delay and touch drags scroll the map, the kept SoundManager with its music
 * and mute buttons, the saved high score rows, the pause, tutorial and next-level buttons, and the
 * quit key, frame rate, helper and reload buttons. Each test begins with Game.Start, which reloads
 * the menu with Random seeded again.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void ClickedTileLoadsItsLevelHalfASecondLaterAndTouchScrollsTheMap()
    {
        Game.Start(0);
        Game.Run("click 640 100;frames 30");
        Assert.Equal(0, Application.loadedLevel);

        // At 1/30 s a frame, 11 frames are about 0.37 s, still short of half a second; the 5 more
        // frames below reach about 0.53 s and the level loads.
        string said = Game.Run("click 256 360;frames 11");
        Assert.Contains("audio: LevelSelectSound on SoundManager", said);
        Assert.Contains("Level1 [1] (-3.00, 0.00, 0.00) trigger click", Host.Show());
        Assert.Equal(0, Application.loadedLevel);
        Game.Run("frames 5");
        Assert.Equal(1, Application.loadedLevel);

        Game.Start(0);
        Game.Run("touch 640 360 began;frames 1;touch 640 390 moved 0 30;frames 1;touch 640 420 moved 0 30;frames 1");
        Assert.Equal("10", Game.Get<Text>("TouchText").text);
        Game.Run("frames 90");
        Assert.Equal(6.8f, Game.At("Main Camera").y);
    }

    [Fact]
    public void SoundManagerIsKeptOnceAndPlaysOnFreeSourcesMusicButtonAndOptions()
    {
        Game.Start(0);
        // Start clears Out before its last menu load, so only that load's music is counted here.
        Assert.Single(Regex.Matches(Game.Out.ToString(), "audio: MenuMusic"));
        Game.Run("click 256 360;frames 20");
        Game.Load(0);
        // Game.Load does not clear Out, so this covers both the 20 level frames and the return to
        // the menu: neither may start the music again.
        Assert.DoesNotContain("MenuMusic", Game.Out.ToString());
        Game.Run("frames 1");
        Assert.Single(Regex.Matches(Host.Show(), "SoundManager \\["));
        Assert.True(SoundManager.instance.mainMusic.isPlaying);

        Game.Run("frames 30");
        // Four Lightning requests print only three lines, so the test expects the fourth to find
        // no free source and be dropped.
        for (int i = 0; i < 4; i++) SoundManager.instance.PlaySound(Enums.Sounds.Lightning);
        Assert.Equal(3, Regex.Matches(Game.Out.ToString(), "audio: Lightning on SoundManager").Count);

        Game.Run("press MusicButton");
        Assert.False(SoundManager.instance.mainMusic.isPlaying);
        Assert.Contains("audio: MenuMusic", Game.Run("press MusicButton"));

        Game.Run("click 1220 660");
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("soundOff", Game.Get<GUITexture>("OptionsButton").texture.name);
        // The stub AudioSource appends "(muted)" when the volume is 0, so sounds still play while
        // muted.
        Assert.Contains("audio: LevelSelectSound on SoundManager (muted)", Game.Run("frames 40;click 256 360"));
        Game.Start(0);
        // Start sets the volume back to 1, so two clicks switch sound off and then on again.
        Game.Run("click 1220 660;click 1220 660");
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal("soundOn", Game.Get<GUITexture>("OptionsButton").texture.name);
    }

    [Fact]
    public void RowsShowTheSavedTopFiveInOrder()
    {
        string[] names = { "First", "Second", "Third", "Fourth", "Fifth" };
        for (int i = 0; i < 5; i++)
        {
            PlayerPrefs.SetString(names[i], "P" + (i + 1));
            // Scores are 500, 400 and 300 for the first three and 0 for the last two; PlayerPrefs
            // live in memory and Start does not reset them, so the menu reads these values.
            PlayerPrefs.SetInt("Score" + (i + 1), i < 3 ? 500 - i * 100 : 0);
        }
        Game.Start(0);
        Game.Run("frames 1");
        for (int i = 1; i <= 3; i++)
        {
            Assert.Equal("P" + i, Game.Get<GUIText>("Name" + i).text);
            // For i = 1, 2, 3 this gives 500, 400 and 300, matching the saved scores; the zero
            // scores are expected to show no row, which leaves Name4 unset.
            Assert.Equal((600 - i * 100).ToString(), Game.Get<GUIText>("Points" + i).text);
        }
        Assert.Equal(3, MainmenuHighscoreButtons.players.Count);
        Assert.Null(Game.Get<GUIText>("Name4").text);
    }

    [Fact]
    public void PauseTutorialsAndNextLevelSavedForTheInspector()
    {
        Game.Start(0);
        Game.Run("press Tutorial1Button;frames 1");
        Assert.Equal("Tutorial1", Host.scenes[Application.loadedLevel].name);
        Game.Start(0);
        Game.Run("press Tutorial2Button;frames 1");
        Assert.Equal("Tutorial2", Host.scenes[Application.loadedLevel].name);

        Game.Run("press PauseButton;frames 1");
        Assert.Equal(0, Time.timeScale);
        Game.Run("press PauseButton;frames 1");
        Assert.Equal(1, Time.timeScale);

        // openedLevels can carry over from earlier tests through PlayerPrefs, so the check is
        // relative to the current value.
        int opened = PlayerPrefs.GetInt("openedLevels");
        Game.Run("press NextLevelButton");
        Assert.Equal(opened + 1, PlayerPrefs.GetInt("openedLevels"));
        Game.Load(0);
        // The inspector on System is expected to pick up openedLevels only on the 50th frame,
        // about 1.67 s at 1/30 s a frame: after 49 frames it still shows 0.
        Game.Run("frames 49");
        Assert.Equal(0, Game.Get<PlayerPrefsInspector>("System").openedLevels);
        Game.Run("frames 1");
        Assert.Equal(opened + 1, Game.Get<PlayerPrefsInspector>("System").openedLevels);
    }

    [Fact]
    public void QuitKeysFpsHelperAndReloadButtons()
    {
        Game.Start(0);
        // Start sets the target frame rate to -1, so the 30 comes from the menu scene itself, and
        // Time.deltaTime follows it.
        Assert.Equal(30, Application.targetFrameRate);
        Game.Run("frames 1");
        Assert.Equal(1 / 30f, Time.deltaTime);
        Game.Run("frames 5;key Escape;frames 1;frames 5");
        Assert.True(Host.quit);

        Game.Start(0);
        // With the escape behaviour disabled, Escape must not quit on the Linux player, yet the
        // test expects it to quit once the platform is Android.
        Game.Get<escape>("System").enabled = false;
        Game.Run("key Escape;frames 1");
        Assert.False(Host.quit);
        Application.platform = RuntimePlatform.Android;
        Game.Run("key Escape;frames 1");
        Assert.True(Host.quit);

        Game.Start(0);
        Game.Run("click 100 60");
        Assert.False(Game.Get<GUITexture>("Helper").enabled);
        // The hidden helper must stay hidden after the menu reloads; Start clears helper.locked so
        // that this does not carry into other tests.
        Game.Load(0);
        Game.Run("frames 1");
        Assert.False(Game.Get<GUITexture>("Helper").enabled);

        // In level 6 the player moves past x 5 within 60 frames; each button reloads level 6 and
        // brings the player back below x 1.
        foreach (var button in new[] { "click 140 630", "click 1220 660" })
        {
            Game.Start(6);
            Game.Run("frames 60");
            Assert.True(Game.At("Player").x > 5);
            Game.Run(button + ";frames 1");
            Assert.Equal(6, Application.loadedLevel);
            Assert.True(Game.At("Player").x < 1);
        }
    }
}
