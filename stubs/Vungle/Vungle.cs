// Stand-in for the Vungle SDK (global Vungle class and AdFinishedEventArgs): no ad is available
// unless a test sets Vungle.Available; a played ad then finishes at once.
using System;

public class AdFinishedEventArgs { }

public static class Vungle
{
    /// <summary>Test switch: makes every placement available.</summary>
    public static bool Available;

    public static event Action<string, AdFinishedEventArgs> onAdFinishedEvent;

    /// <summary>Forgets the handlers of an earlier start of the game.</summary>
    internal static void Reset() => onAdFinishedEvent = null;

    public static void init(string appId, string[] placementIds) { }
    public static void loadAd(string placementId) { }
    public static bool isAdvertAvailable(string placementId) => Available;

    public static void playAd(string placementId)
    {
        if (!Available) return;
        Console.WriteLine("Vungle: ad played (" + placementId + ")");
        onAdFinishedEvent?.Invoke(placementId, new AdFinishedEventArgs());
    }
}
