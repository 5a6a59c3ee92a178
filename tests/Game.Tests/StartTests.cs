/*
 * Checks the start menu: texts, the shown mission, locks, sound, store links, the unlock and lock
 * buttons, and purchases. There is no constructor, so each test begins on the menu as GameTest
 * leaves it. Host.Start is called again where a test needs a fresh start after changing
 * PlayerPrefs or LANG. Shown reads the sprite name of MissionImage.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests : GameTest
{
    const string Menu = "Window_Start(Clone)";

    static string Shown => Get<Image>("MissionImage").sprite.name;

    [Fact]
    public void StartOpensTheMenuWithMissionOneUnlockedAndMusicOn()
    {
        Assert.Equal("Remove Ads", TextOf("RemoveText"));
        Assert.Equal(1, PlayerPrefs.GetInt("Mission1"));
        Assert.Equal("Mission0", Shown);
        Assert.False(Active("LockGo"));
        Assert.Equal("Sound1", Get<Image>("SoundButtonImage").sprite.name);
        Assert.True(Get<AudioSource>("GameManager").isPlaying);
    }

    [Fact]
    public void StartShowsTheTextsInTheSystemLanguageAndTheNewestUnlockedMission()
    {
        // LANG is saved and put back in finally so the German setting cannot reach other tests;
        // the Host.Start call after setting it shows the German texts.
        string lang = Environment.GetEnvironmentVariable("LANG");
        Environment.SetEnvironmentVariable("LANG", "de_DE.UTF-8");
        try
        {
            // The sprite is one below the flag number: Mission1 shows Mission0, and with Mission3
            // unlocked the menu shows Mission2.
            PlayerPrefs.SetInt("Mission3", 1);
            Host.Start();
            Assert.Equal("Werbung entfernen", TextOf("RemoveText"));
            Assert.Equal("Mission2", Shown);
            Assert.False(Active("LockGo"));
        }
        finally { Environment.SetEnvironmentVariable("LANG", lang); }
    }

    [Fact]
    public void BrowsingWrapsOverTheTenMissionsAndALockedOneOnlyClicks()
    {
        // From the first mission, Btn_Pre wraps to the last one, which is locked. Clicking it
        // keeps the menu and opens no bag, and Btn_Next wraps back to Mission0.
        Do($"tap {Menu} Btn_Pre");
        Assert.Equal("Mission9", Shown);
        Assert.True(Active("LockGo"));
        Do($"tap {Menu} Btn_MissionClick");
        Assert.True(Active(Menu));
        Assert.False(Active("Window_Bag(Clone)"));
        Do($"tap {Menu} Btn_Next");
        Assert.Equal("Mission0", Shown);
        Assert.False(Active("LockGo"));
    }

    [Fact]
    public void SoundOffIsSavedAndKeptOnTheNextStart()
    {
        Do($"tap {Menu} Btn_SoundClick");
        Assert.Equal("Sound0", Get<Image>("SoundButtonImage").sprite.name);
        Assert.False(Get<AudioSource>("GameManager").isPlaying);
        // The default arguments, 1 here and 0 below, make each check fail if the Sound key is
        // missing.
        Assert.Equal(0, PlayerPrefs.GetInt("Sound", 1));

        Host.Start();
        Assert.Equal("Sound0", Get<Image>("SoundButtonImage").sprite.name);
        Assert.False(Get<AudioSource>("GameManager").isPlaying);
        Do($"tap {Menu} Btn_SoundClick");
        Assert.True(Get<AudioSource>("GameManager").isPlaying);
        Assert.Equal(1, PlayerPrefs.GetInt("Sound", 0));
    }

    [Fact]
    public void RateAndMoreGamesOpenTheStoreAddresses()
    {
        // Console output is captured and restored in finally, and each store address is then
        // looked for as an OpenURL line.
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try { Do($"tap {Menu} Btn_Like", $"tap {Menu} Btn_MoreGame"); }
        finally { Console.SetOut(console); }
        Assert.Contains("OpenURL: " + AppConst.LikeUrl, output.ToString());
        Assert.Contains("OpenURL: " + AppConst.MoreGameUrl, output.ToString());
    }

    [Fact]
    public void UnlockAllMarksEveryMissionAndLockAllErasesTheSettings()
    {
        // After unlocking all, Btn_Pre wraps to the last mission, which now shows as unlocked.
        Do($"tap {Menu} Btn_UnLockMission", $"tap {Menu} Btn_Pre");
        Assert.False(Active("LockGo"));
        foreach (string name in Enum.GetNames(typeof(MissionName))) Assert.Equal(1, PlayerPrefs.GetInt(name));

        // Lock all sets Mission10 back to 0, and the next start shows Mission0 again.
        Do($"tap {Menu} Btn_LockMission");
        Assert.Equal(0, PlayerPrefs.GetInt("Mission10"));
        Host.Start();
        Assert.Equal("Mission0", Shown);
    }

    [Fact]
    public void RemoveAdsAndRestoreAreRefusedByTheStore()
    {
        // Buying is refused: no loading view, IsBuyAd stays false and the product flag is 0.
        Do($"tap {Menu} Btn_BuyAd");
        Assert.False(Active("LoadingGo"));
        Assert.False(AppConst.IsBuyAd);
        Assert.Equal(0, PlayerPrefs.GetInt(ProductName.r8_remove_ad.ToString()));

        Do($"tap {Menu} Btn_RestorePurchase");
        Assert.Equal("Restore failed", TextOf("FloatingText"));
        Assert.False(Active("LoadingGo"));

        // After 31 seconds, CWGo is still not active.
        Do("wait 31");
        Assert.False(Active("CWGo"));
    }
}
