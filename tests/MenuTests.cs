/*
 * Drives the start screen, credits and level-select scenes through the Host harness and checks
 * their timing, sound and saved progress. Each test boots and loads a scene, presses buttons by
 * calling their handlers directly, then advances simulated time with Engine.Frame or Engine.Run
 * and asserts on Scene, the playing AudioSources and Progress. Transition delays are pinned
 * between two checks: one just before the change, where nothing must have happened yet, and one
 * just after it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Host
{
    static Levels Menu => Find<Levels>("Levels");

    static LevelButton Slot(int level) => Find<LevelButton>("LevelButtons/LevelButton" + level);

    static void LevelsMenu(int maxLevel)
    {
        Boot();
        // Progress counts the unlocked maximum from zero against one-based button numbers: B4 sets
        // 2 and sees buttons 1 to 3 unlocked, so passing maxLevel - 1 unlocks exactly buttons 1 to
        // maxLevel.
        Progress.setMaxLevel(maxLevel - 1);
        Load("Levels");
        Engine.Frame(0.02f);
    }

    [Fact]
    public void B2_StartScreen()
    {
        Boot();
        Load("StartScreen");
        Engine.Frame(0.02f);
        Assert.True(Sources("Music")[3].isPlaying);
        Find<StartScreenStartButton>("StartButton").pressed();
        Assert.True(Sources("StartButton")[0].isPlaying);
        // The Levels scene loads between 0.2 s and 0.3 s after the press, so the button's sound
        // has time to play first.
        Engine.Run(0.2f);
        Assert.Equal("StartScreen", Scene);
        Engine.Run(0.1f);
        Assert.Equal("Levels", Scene);
    }

    [Fact]
    public void B3_CreditsBack()
    {
        Load("Credits");
        List<string> loads = new List<string>();
        // Swapping the scene builder for loads.Add records each requested scene name instead of
        // loading it, so duplicate requests can be counted.
        Engine.sceneBuilder = loads.Add;
        CreditsBackButton back = Find<CreditsBackButton>("BackButton");
        back.buttonPressed();
        Engine.Run(0.1f);
        // A second press while the first is still pending must not queue another load: by 0.22 s
        // the list holds StartScreen exactly once, and it is still empty at 0.1 s.
        back.buttonPressed();
        Assert.Empty(loads);
        Engine.Run(0.12f);
        Assert.Equal(new[] { "StartScreen" }, loads);
    }

    [Fact]
    public void B4_LevelsMenuLocksAndChecks()
    {
        Boot();
        Progress.setMaxLevel(2);
        Progress.setCompletedLevel(1);
        Load("Levels");
        Engine.Frame(0.02f);
        LevelButton[] slots = GameObject.Find("LevelButtons").GetComponentsInChildren<LevelButton>();
        Assert.Equal(Enumerable.Range(1, 10).Select(i => "LevelButton" + i), slots.Select(s => s.gameObject.name));
        Assert.Equal(new[] { "1", "2", "3" }, slots.Take(3).Select(s => s.levelText.text));
        Assert.Equal(new[] { true, false, false }, slots.Take(3).Select(s => s.checkObject.activeSelf));
        // With max level 2, buttons 1 to 3 are open and buttons 4 to 10 show their lock; completed
        // level 1 checks only button 1.
        Assert.Equal(Enumerable.Range(0, 10).Select(i => i >= 3), slots.Select(s => s.lockObject.activeSelf));
        Assert.Equal("1/1", Text("PageNumber"));
        Assert.False(Menu.comingSoonObject.activeSelf);
        // GameObject.Find skips inactive objects, so these nulls mean both page buttons are hidden
        // when there is a single page.
        Assert.Null(GameObject.Find("LeftPageButton"));
        Assert.Null(GameObject.Find("RightPageButton"));
        Assert.True(Sources("Music")[3].isPlaying);
    }

    [Fact]
    public void B4_PagingBlockedFor0_2Seconds()
    {
        LevelsMenu(1);
        // The right button still advances past the last page, showing "2/1" and hiding page 1's
        // buttons; the immediate left press is then ignored until the 0.2 s block expires.
        Menu.rightPageButtonRef.buttonPressed();
        Assert.Equal("2/1", Text("PageNumber"));
        Assert.True(Sources("Levels")[0].isPlaying);
        Assert.Null(GameObject.Find("LevelButtons/LevelButton1"));
        Menu.leftPageButtonRef.buttonPressed();
        Assert.Equal("2/1", Text("PageNumber"));
        Engine.Run(0.22f);
        Menu.leftPageButtonRef.buttonPressed();
        Assert.Equal("1/1", Text("PageNumber"));
        Assert.NotNull(GameObject.Find("LevelButtons/LevelButton1"));
    }

    [Fact]
    public void B5_ChooseALevel()
    {
        LevelsMenu(2);
        Slot(2).buttonClicked();
        Assert.False(Sources("Music")[3].isPlaying);
        Assert.True(Menu.getIsLevelSelected());
        Assert.False(Menu.getCanPressPageButton());
        // The current level is stored by 1.1 s, but Level2 only loads between 1.1 s and 1.24 s.
        Engine.Run(1.1f);
        Assert.Equal(2, Progress.getCurrentLevel());
        Assert.Equal("Levels", Scene);
        Engine.Run(0.14f);
        Assert.Equal("Level2", Scene);
    }

    [Fact]
    public void LevelsMenu_IgnoresALockedLevelAndLaterChoices()
    {
        LevelsMenu(2);
        // Button 3 is locked at max level 2, so the click is ignored; after button 1 is chosen,
        // the later click and the back button are ignored too.
        Slot(3).buttonClicked();
        Assert.False(Menu.getIsLevelSelected());
        Slot(1).buttonClicked();
        Slot(2).buttonClicked();
        Find<BackToStartButton>("BackButton").buttonPressed();
        Engine.Run(1.3f);
        Assert.Equal("Level1", Scene);
        Assert.Equal(1, Progress.getCurrentLevel());
    }

    [Fact]
    public void B6_BackToStart()
    {
        LevelsMenu(1);
        Find<BackToStartButton>("BackButton").buttonPressed();
        // The back button raises the same selected flag as a level choice, which is why the later
        // click on button 1 never loads Level1.
        Assert.True(Menu.getIsLevelSelected());
        Assert.False(Menu.getCanPressPageButton());
        Slot(1).buttonClicked();
        Engine.Run(0.22f);
        Assert.Equal("StartScreen", Scene);
        Engine.Run(1.1f);
        Assert.Equal("StartScreen", Scene);
    }
}
