using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests : GameTest
{
    const string Menu = "Window_Start(Clone)";

    [Fact]
    public void StartOpensTheMenuWithMissionOneUnlockedAndMusicOn()
    {
        Assert.Equal("Remove Ads", TextOf("RemoveText"));
        Assert.Equal(1, PlayerPrefs.GetInt("Mission1"));
        Assert.Equal("Mission0", Get<Image>("MissionImage").sprite.name);
        Assert.False(Active("LockGo"));
        Assert.Equal("Sound1", Get<Image>("SoundButtonImage").sprite.name);
        Assert.True(Get<AudioSource>("GameManager").isPlaying);
    }
}
