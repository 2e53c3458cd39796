/*
 * Tests of start-up and saved progress, each starting from the state that Host's constructor
 * leaves. Each test builds the Logo scene, either through Boot with the consent key set or
 * directly without it, or calls the progress, save and music classes directly. A scene change is
 * made by sending goToStart to the Logo object and running one frame, since a load takes effect at
 * the frame's end.
 */
using System.IO;
using System.Linq;
using AppodealAds.Unity.Api;
using UnityEngine;
using Xunit;

public class BootTests : Host
{
    [Fact]
    public void B1_BootOfAReturningPlayer()
    {
        Progress.setMaxLevel(2);
        SaveLoad.Save();
        Boot();
        // The save held max level 2, and the boot is expected to leave 3.
        Assert.Equal(3, Progress.getMaxLevel());
        Assert.Equal("enabled", PlayerPrefs.GetString("Sound"));
        Assert.Equal("enabled", PlayerPrefs.GetString("Music"));
        Assert.Equal(0, PlayerPrefs.GetInt("MusicChoice", -1));
        Assert.True(Appodeal.isLoaded(Appodeal.REWARDED_VIDEO));
        GameObject.Find("Logo").SendMessage("goToStart");
        Engine.Frame(0.02f);
        Assert.Equal("StartScreen", Scene);
        Assert.Null(GameObject.Find("Logo"));
        Assert.NotNull(GameObject.Find("Music"));
        Assert.NotNull(GameObject.Find("Ads"));
    }

    [Fact]
    public void B1_FirstRunOpensTheConsentScreenWithoutAds()
    {
        Progress.setMaxLevel(4);
        PlayerPrefs.SetString("Music", "enabled");
        PlayerPrefs.SetInt("MusicChoice", 2);
        // Without Boot, no result_gdpr key is set, because Host's constructor clears PlayerPrefs.
        // The boot is then expected to reset the progress to 1 but keep MusicChoice 2.
        Scenes.Build("Logo");
        Engine.Frame(0.02f);
        Assert.Equal(1, Progress.getMaxLevel());
        Assert.Equal(1, Progress.getCurrentLevel());
        Assert.Equal(0, Progress.getTotalJams());
        Assert.Equal(2, PlayerPrefs.GetInt("MusicChoice"));
        Assert.False(Find<Logo>("Logo").ads.activeSelf);
        Assert.False(Appodeal.isLoaded(Appodeal.REWARDED_VIDEO));
        GameObject.Find("Logo").SendMessage("goToStart");
        Engine.Frame(0.02f);
        Assert.Equal("GDPR", Scene);
    }

    [Fact]
    public void A2_ProgressFile()
    {
        // The save folder is a new temporary directory for each test, so no file exists yet.
        Assert.False(SaveLoad.Load());
        Progress.setCurrentLevel(4);
        Progress.setTotalJams(120);
        Progress.setCompletedLevel(3);
        SaveLoad.Save();
        Assert.True(File.Exists(Application.persistentDataPath + "/savedGameState.gd"));
        // Replacing the current progress shows that the values checked next came from the file.
        GameModeAndLevel.current = new GameModeAndLevel();
        Assert.True(SaveLoad.Load());
        GameModeAndLevel saved = SaveLoad.savedGameState;
        Assert.Equal(4, saved.getCurrentLevel());
        Assert.Equal(120, saved.getTotalJams());
        Assert.True(saved.getLevelCompleted(3));
        Assert.False(saved.getLevelCompleted(2));
    }

    [Fact]
    public void A1_MusicAndSounds()
    {
        Boot();
        AudioSource[] music = Sources("Music");
        Music.playStartMusic();
        Assert.True(music[3].isPlaying);
        PlayerPrefs.SetInt("MusicChoice", 2);
        Music.playMusic();
        Assert.False(music[3].isPlaying);
        Assert.True(music[2].isPlaying);
        Music.pauseMusic();
        Assert.False(music[2].isPlaying);
        Music.playMusic();
        Music.stopMusic();
        Assert.False(music[2].isPlaying);
        PlayerPrefs.SetInt("MusicChoice", 0);
        Music.playMusic();
        // MusicChoice 0 is expected to start exactly one of the first three tracks.
        Assert.Single(music.Take(3), track => track.isPlaying);
        Music.setVolume(0);
        Assert.All(music, track => Assert.Equal(0, track.volume));

        Load("Level1");
        Engine.Frame(0.02f);
        Find<Sounds>("Sounds").playSound(Sounds.JAM_SOUND);
        // Only the fourth source of Sounds plays for the jam sound.
        Assert.Equal(new[] { false, false, false, true }, Sources("Sounds").Select(s => s.isPlaying));
    }
}
