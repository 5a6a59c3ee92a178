using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the host does, from a fresh scene and empty saved settings, and
/// plays it with the host's typed commands.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "GameTestPrefs.json");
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
}
