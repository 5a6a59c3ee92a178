// Ads: interstitials, banner and remove-ads purchase; the ad-config server switch, reached through the proxy setting.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>
/// Each test swaps the console for a StringWriter, since ads are counted from the text the game
/// writes there. Dispose restores the console, the proxy address and AppConst.IsShowAd, which are
/// static and would otherwise carry into the next test.
/// </summary>
public class AdTests : GameTest, IDisposable
{
    const string Shown = "AdMob: interstitial shown";

    // The process's proxy setting, set before its first request (as http_proxy is); no address: no proxy.
    static readonly WebProxy Proxy = new WebProxy();

    /// <summary>
    /// Runs when the test assembly loads, before any test code, so requests that use the default
    /// proxy go through Proxy. Tests then steer them only by changing Proxy.Address.
    /// </summary>
    [ModuleInitializer]
    internal static void SetProxy() => HttpClient.DefaultProxy = Proxy;

    readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;

    public AdTests() => Console.SetOut(log);

    public void Dispose()
    {
        Console.SetOut(console);
        Proxy.Address = null;
        AppConst.IsShowAd = true;
    }

    /// <summary>
    /// Splitting on the marker gives one more piece than there are markers. A log with two markers
    /// gives three pieces, so 2; an empty log gives one piece, so 0.
    /// </summary>
    int Ads => log.ToString().Split(Shown).Length - 1;

    static bool Music => Get<AudioSource>("GameManager").isPlaying;

    static void BackToMenu() => Do("tap UIRoot Btn_ShowCloseConfirm", "tap UIRoot Btn_CWYNYes");

    // The ad-config request runs in real time: frames run until its answer (or failure) is handled.
    static void Until(Func<bool> done)
    {
        // Wall-clock limit of 15 s. Each pass sleeps 10 ms of real time and then advances the game
        // 0.02 s, so the request can finish while frames keep running.
        var clock = Stopwatch.StartNew();
        while (!done())
        {
            Assert.True(clock.Elapsed.TotalSeconds < 15, "no ad-config answer");
            Thread.Sleep(10);
            Do("wait 0.02");
        }
    }

    [Fact]
    public void InterstitialsEvery180SecondsAndTheBannerInMissionsUntilAdsAreBought()
    {
        Assert.False(Active("AdMaskGo"));
        HintTests.Enter();
        int ads = Ads;
        Assert.Equal(1, ads);
        Assert.True(Active("AdMaskGo"));
        Assert.True(Music);
        // 170 s after the first ad no second one has come. 20 s more, 190 s in all, passes the 180
        // s mark and brings exactly one.
        Do("wait 170");
        Assert.Equal(ads, Ads);
        Do("wait 20");
        Assert.Equal(++ads, Ads);
        Assert.True(Music);

        BackToMenu();
        Assert.False(Active("AdMaskGo"));
        UnityPurchasing.ApproveNextPurchase();
        Do("tap Window_Start(Clone) Btn_BuyAd");
        Assert.Equal(1, PlayerPrefs.GetInt("r8_remove_ad"));
        HintTests.Enter();
        Do("wait 200");
        Assert.Equal(ads, Ads);
        Assert.False(Active("AdMaskGo"));

        Host.Start();
        HintTests.Enter();
        Do("wait 200");
        Assert.Equal(ads, Ads);
        Assert.False(Active("AdMaskGo"));
        Assert.True(Music);
    }

    [Fact]
    public void TheLightDialogueOfMissionSevenIsFollowedByOneInterstitial()
    {
        StartMission(7);
        int ads = Ads;
        Do("tap Mission7(Clone) Btn_LightOn");
        Talk();
        Assert.Equal(ads + 1, Ads);
    }

    [Fact]
    public void TheAdConfigServerSwitchesInterstitialsOffAndAFailedRequestKeepsThemOn()
    {
        TcpListener server = AdConfigServer.Start("{\"showInters\":false,\"chinaView\":\"\",\"moregame\":\"\"}");
        try
        {
            // The shared proxy routes the ad-config GET to the local listener; the log line
            // checked below shows the request arrived for AppConst.AdUrl.
            Proxy.Address = new Uri("http://127.0.0.1:" + AdConfigServer.Port(server));
            Host.Start();
            Until(() => !AppConst.IsShowAd);
        }
        finally { server.Stop(); }
        Assert.Contains("Ad-config server: GET " + AppConst.AdUrl, log.ToString());
        HintTests.Enter();
        Do("wait 200");
        Assert.Equal(0, Ads);

        Proxy.Address = null;
        Host.Start();
        Until(() => AppConst.IsShowAd);
        HintTests.Enter();
        Assert.True(Ads > 0);
    }
}
