// Stand-in for the Vungle SDK (global Vungle class and AdFinishedEventArgs): every placement has an
// ad available, and a played ad is watched to the end at once.
using System;

public class AdFinishedEventArgs
{
    public bool IsCompletedView { get; set; }
}

public static class Vungle
{
    public static event Action<string, AdFinishedEventArgs> onAdFinishedEvent;

    /// <summary>Forgets the handlers of an earlier start of the game.</summary>
    internal static void Reset() => onAdFinishedEvent = null;

    public static void init(string appId, string[] placementIds) { }
    public static void loadAd(string placementId) { }
    public static bool isAdvertAvailable(string placementId) => true;

    public static void playAd(string placementId)
    {
        Console.WriteLine("Vungle: ad played (" + placementId + ")");
        onAdFinishedEvent?.Invoke(placementId, new AdFinishedEventArgs { IsCompletedView = true });
    }
}
