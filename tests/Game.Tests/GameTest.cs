using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the host does, from a fresh scene and empty saved settings, and
/// plays it mostly with the host's typed commands.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), $"GameTestPrefs{System.Environment.ProcessId}.json");
        File.Delete(PlayerPrefs.FilePath);
        Host.Start();
    }

    protected static void Do(params string[] lines)
    {
        foreach (string line in lines) Host.Do(line);
    }

    protected static T Get<T>(string name) => Host.Find(name).GetComponent<T>();

    protected static string TextOf(string name) => Get<Text>(name).text;

    protected static bool Active(string name) => GameObject.Find(name) != null;

    /// <summary>Starts mission n from the menu, saved as unlocked.</summary>
    protected static void StartMission(int n)
    {
        PlayerPrefs.SetInt("Mission" + n, 1);
        Host.Start();
        Do("tap Window_Start(Clone) Btn_MissionClick");
    }

    /// <summary>Mission n has taken the previous one's place and is saved as unlocked.</summary>
    protected static void AssertLedTo(int n)
    {
        Assert.True(Active($"Mission{n}(Clone)"));
        Assert.False(Active($"Mission{n - 1}(Clone)"));
        Assert.Equal(1, PlayerPrefs.GetInt("Mission" + n));
    }

    /// <summary>Reads the open dialogue to its end.</summary>
    protected static void Talk()
    {
        for (int i = 0; i < 10 && Active("Window_Chat(Clone)"); i++) Do("tap Window_Chat(Clone) Btn_ContentClick");
    }

    /// <summary>Selects the bag's n-th filled slot.</summary>
    protected static string Pick(int slot) => $"tap BagItem(Clone)#{slot} Btn_ItemClick";

    /// <summary>The name of the item in the bag's n-th slot, or null.</summary>
    protected static string Item(int slot) => Get<BagItem>($"BagItem(Clone)#{slot}").m_Info?.m_ItemName;

    protected static bool InBag(string item) => Get<Window_Bag>("Window_Bag(Clone)").HasItem(item, out _);
}
