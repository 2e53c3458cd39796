/*
 * Tests of the game-over screen. Result boots, writes a finished level's outcome into the shared
 * progress and loads the GameOver scene. The tests then press buttons by calling their handlers
 * and run the engine's clock so that slides, sounds and delayed scene loads can happen. The times
 * given to Engine.Run bracket each step, so an assertion between two runs checks a transition
 * partway through. Saved progress is checked by loading the save file back.
 */
using System.Reflection;
using AppodealAds.Unity.Api;
using UnityEngine;
using Xunit;

public class GameOverTests : Host
{
    static GameOverMenu Menu => Find<GameOverMenu>("GameOverMenu");

    static ContinueMenu ContinueMenu => Find<ContinueMenu>("ContinueMenu");

    /// <summary>
    /// Finds a button by its child name under GameOverMenu and calls its click handler directly,
    /// with no input events.
    /// </summary>
    static void Press(string button) => Find<GameOverMenuButton>("GameOverMenu/" + button).buttonClicked();

    static void Result(int level, bool win, int jams, int total, int lastContinue = 0)
    {
        Boot();
        Progress.setCurrentLevel(level);
        Progress.setWin(win);
        Progress.setJamsEarnedLast(jams);
        Progress.setTotalJams(total);
        Progress.setLastContinue(lastContinue);
        Load("GameOver");
        Engine.Frame(0.02f);
    }

    /// <summary>A loss on level 2 past a continue point, the continue menu open.</summary>
    static void ContinueMenuOpen(int totalJams)
    {
        Result(2, false, 0, totalJams, 1);
        Press("Continue");
        // The 0.32 s run lets the menus slide far enough that the continue menu accepts presses,
        // as the G3 tests assert.
        Engine.Run(0.32f);
    }

    [Fact]
    public void G1_ResultAfterAWin()
    {
        Result(3, true, 4, 300);
        Assert.Equal(4, Progress.getMaxLevel());
        Assert.True(Progress.getLevelCompleted(3));
        Assert.Equal("SUCCESS!", Text("GameOverMenu/GameOverText"));
        // The jams earned are added to the total, 300 + 4 = 304, which is shown in both texts and
        // saved.
        Assert.Equal("Jams earned:  4\nTotal Jams:  304", Text("GameOverMenu/ScoreText"));
        Assert.Equal("x304", Text("JamCount/Text"));
        Assert.Equal("Level 3", Text("LevelText"));
        Assert.Null(GameObject.Find("GameOverMenu/Continue"));
        Assert.Null(GameObject.Find("GameOverMenu/LoseToast"));
        AudioSource[] sounds = Sources("GameOverMenu");
        Assert.True(sounds[0].isPlaying && !sounds[2].isPlaying && !sounds[3].isPlaying);
        Assert.True(Menu.animRef.GetBool("Win"));
        Engine.Run(1.4f);
        // After 1.4 s, exactly one of the third and fourth sources is playing.
        Assert.True(sounds[2].isPlaying ^ sounds[3].isPlaying);
        Assert.True(SaveLoad.Load());
        Assert.Equal(304, SaveLoad.savedGameState.getTotalJams());
    }

    [Fact]
    public void G1_ResultAfterALoss()
    {
        Result(3, false, 4, 300);
        Assert.Equal("FAIL.", Text("GameOverMenu/GameOverText"));
        // On a loss, the max level stays at the fresh default of 1 and the total stays at 300.
        Assert.Equal((1, 300), (Progress.getMaxLevel(), Progress.getTotalJams()));
        Assert.Null(GameObject.Find("GameOverMenu/NextLevel"));
        Assert.Null(GameObject.Find("GameOverMenu/Continue"));
        Assert.Null(GameObject.Find("GameOverMenu/WinToast"));
        Assert.True(Sources("GameOverMenu")[1].isPlaying);
        Assert.True(Menu.animRef.GetBool("Lose"));
        Assert.True(SaveLoad.Load());
        Progress.setLastContinue(1);
        Load("GameOver");
        Engine.Frame(0.02f);
        Assert.NotNull(GameObject.Find("GameOverMenu/Continue"));
    }

    [Fact]
    public void G2_ResultButtonsShowAnInterstitialEverySecondGame()
    {
        Result(3, true, 0, 0);
        // A new run of the app has counted no games yet.
        typeof(Ads).GetField("numOfGames", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
        Press("Replay");
        // This second press comes while the first is under way and is expected to be ignored:
        // Replay reloads Level3, and the current level stays 3.
        Press("NextLevel");
        Engine.Run(0.22f);
        Assert.Equal("Level3", Scene);
        Assert.Equal(3, Progress.getCurrentLevel());
        // The first game after the counter reset shows no interstitial, so the ad stays loaded.
        Assert.True(Appodeal.isLoaded(Appodeal.INTERSTITIAL));
        Load("GameOver");
        Engine.Frame(0.02f);
        Press("NextLevel");
        Engine.Run(0.22f);
        // The second game uses up the ad and holds the NextLevel load back, so Level4 appears only
        // after another 0.1 s.
        Assert.False(Appodeal.isLoaded(Appodeal.INTERSTITIAL));
        Assert.Equal("GameOver", Scene);
        Engine.Run(0.1f);
        Assert.Equal("Level4", Scene);
        Load("GameOver");
        Engine.Frame(0.02f);
        Press("LevelsMenu");
        Engine.Run(0.22f);
        Assert.Equal("Levels", Scene);
    }

    [Fact]
    public void G2_NoNextLevelOnLevel10()
    {
        Result(10, true, 0, 0);
        Assert.Null(GameObject.Find("GameOverMenu/NextLevel"));
        Assert.NotNull(GameObject.Find("GameOverMenu/Replay"));
    }

    [Fact]
    public void G2_ContinueOpensTheContinueMenu()
    {
        Result(2, false, 0, 0, 1);
        Press("Continue");
        Press("Replay");
        Engine.Run(0.22f);
        // At 0.22 s the game-over menu has slid off to x 6, and the continue menu is not yet
        // accepting presses. By 0.34 s the continue menu is at x 0, and the Replay press made
        // during the slide has changed no scene.
        Assert.Equal(new Vector3(6, 0, 3), Menu.transform.position);
        Assert.False(ContinueMenu.getCanPressAnyButton());
        Engine.Run(0.12f);
        Assert.Equal(new Vector3(0, 0, 3), ContinueMenu.transform.position);
        Assert.True(ContinueMenu.getCanPressAnyButton());
        Assert.Equal("GameOver", Scene);
    }

    [Fact]
    public void G3_ContinueWithJams()
    {
        ContinueMenuOpen(300);
        Find<ContinueMenuUseJamsButton>("ContinueMenu/UseJams").buttonPressed();
        Engine.Run(0.3f);
        // Continuing costs 250 jams, so 300 becomes 50; the 249 case is refused.
        Assert.Equal((50, true), (Progress.getTotalJams(), Progress.getShouldContinue()));
        Assert.Equal("x50", Text("JamCount/Text"));
        Assert.Equal("GameOver", Scene);
        Engine.Run(0.12f);
        Assert.Equal("Level2", Scene);
        Assert.True(SaveLoad.Load());
        Assert.Equal(50, SaveLoad.savedGameState.getTotalJams());
    }

    [Fact]
    public void G3_NotEnoughJams()
    {
        ContinueMenuOpen(249);
        Find<ContinueMenuUseJamsButton>("ContinueMenu/UseJams").buttonPressed();
        // The refusal message shows at once, without running the clock, and clears after about 2
        // s.
        Assert.Equal("Not enough jams", Text("ContinueMenu/Message"));
        Assert.True(ContinueMenu.getCanPressAnyButton());
        Engine.Run(2.02f);
        Assert.Equal("", Text("ContinueMenu/Message"));
        Assert.Equal((249, false), (Progress.getTotalJams(), Progress.getShouldContinue()));
        Assert.Equal("GameOver", Scene);
    }

    [Fact]
    public void G4_ContinueByAd()
    {
        ContinueMenuOpen(0);
        Find<ContinueMenuWatchAdButton>("ContinueMenu/WatchAd").buttonPressed();
        Engine.Run(0.22f);
        Assert.True(Progress.getShouldContinue());
        Assert.Equal("GameOver", Scene);
        Engine.Run(0.1f);
        Assert.Equal("Level2", Scene);
    }

    [Fact]
    public void G4_NoAdLoaded()
    {
        ContinueMenuOpen(0);
        // Resetting Appodeal after the menu opens leaves no rewarded video loaded for the press.
        Appodeal.Reset();
        ContinueMenuWatchAdButton watchAd = Find<ContinueMenuWatchAdButton>("ContinueMenu/WatchAd");
        watchAd.buttonPressed();
        Engine.Run(0.22f);
        Assert.Equal("Ad not available. Please try again later.", Text("ContinueMenu/Message"));
        // The buttons stay locked while the message is up and unlock once it clears.
        Assert.False(ContinueMenu.getCanPressAnyButton());
        Engine.Run(2.02f);
        Assert.Equal("", Text("ContinueMenu/Message"));
        Assert.True(ContinueMenu.getCanPressAnyButton());
        watchAd.buttonPressed();
        Engine.Run(0.22f);
        Assert.Equal("Ad not available. Please try again later.", Text("ContinueMenu/Message"));
        Assert.Equal(("GameOver", false), (Scene, Progress.getShouldContinue()));
    }

    [Fact]
    public void G5_ContinueMenuBack()
    {
        ContinueMenuOpen(0);
        Find<ContinueMenuBackButton>("ContinueMenu/Back").buttonPressed();
        Engine.Run(0.22f);
        Assert.Equal(new Vector3(6, 0, 3), ContinueMenu.transform.position);
        // The game-over menu keeps its buttons locked until it is back at x 0, 0.34 s after the
        // press.
        Assert.True(Menu.getIsAnyButtonPresed());
        Engine.Run(0.12f);
        Assert.Equal(new Vector3(0, 0, 3), Menu.transform.position);
        Assert.False(Menu.getIsAnyButtonPresed());
    }
}
