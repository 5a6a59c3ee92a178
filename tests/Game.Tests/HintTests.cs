// Hints in a mission: free hints by wait and rewarded ad, the rate dialog, owned hints and hint packs.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test reads the hint view as a comma-joined list of sprite names (Shown) and compares it
/// with the mission's own m_TipSprites (Tip), so the expected text follows the mission data, not
/// fixed names.
/// </summary>
public class HintTests : GameTest
{
    const string Tips = "Window_Tips(Clone)";

    /// <summary>
    /// Single throws unless exactly one active MissionBase sits under MissionPanel, so M is read
    /// only while a mission is running.
    /// </summary>
    static MissionBase M => Host.Find("MissionPanel").GetComponentsInChildren<MissionBase>(false).Single();

    // Starts the mission shown on the menu and reads its opening dialogue to the end.
    internal static void Enter()
    {
        Do("tap Window_Start(Clone) Btn_MissionClick");
        Talk();
    }

    static string Free(int n) => $"tap FreeTipBtn(Clone)#{n} OnPointerClick";

    static string Shown => string.Join(",", Host.Find("TipContentTrans").transform.Cast<Transform>().Select(t => t.GetComponent<Image>().sprite.name));

    /// <summary>
    /// Example: Tip(0, 1) gives the names of m_TipSprites[0] and m_TipSprites[1] joined by a comma,
    /// the same form Shown builds.
    /// </summary>
    static string Tip(params int[] i) => string.Join(",", i.Select(n => M.m_TipSprites[n].name));

    [Fact]
    public void FreeHintsWaitThenOpenByRewardedAdAndStaySaved()
    {
        Enter();
        Do("tap UIRoot Btn_ShowTip");
        // There is one visible free-hint button for each entry in m_AdNeedTime.
        Assert.Equal(M.m_AdNeedTime.Length, Host.Find("HelpBtnsTrans").transform.Cast<Transform>().Count(t => t.name == "FreeTipBtn(Clone)" && t.gameObject.activeSelf));
        string count = TextOf("LeftTimeText");
        Assert.Matches(@"^Free hint : \d\d:\d\d$", count);
        // Seconds come from the mm:ss tail: "Free hint : 01:05" gives 1 * 60 + 5 = 65.
        int left = int.Parse(count[^5..^3]) * 60 + int.Parse(count[^2..]);
        // The wait has started but has not run out on entering the mission.
        Assert.InRange(left, 1, M.m_AdNeedTime[0] - 1);
        Do(Free(1));
        Assert.Equal($"Please wait {left} s", TextOf("FloatingText"));
        Assert.True(Active(Tips));

        // After exactly the seconds shown, the button is ready, and a tap closes the hint window
        // for the watch-ad confirmation.
        Do($"wait {left}");
        Assert.Equal("Free hint : Ready", TextOf("LeftTimeText"));
        Do(Free(1));
        Assert.False(Active(Tips));
        Assert.Equal("Trapped?", TextOf("CWTitleText"));
        Assert.Equal("Watch", TextOf("CWYesText"));
        Do("tap UIRoot Btn_CWYNYes");
        Assert.Equal(Tip(0), Shown);
        // The unlocked hint is saved under Mission1FreeTip plus its index.
        Assert.Equal(1, PlayerPrefs.GetInt("Mission1FreeTip0"));
        Assert.False(Active("PreBtnGo"));

        // The next hint waits anew; the shown one stays.
        Do($"tap {Tips} Btn_NextPre 1");
        Assert.StartsWith("Please wait", TextOf("FloatingText"));
        Assert.Equal(Tip(0), Shown);

        // Tapping the first free hint again opens no confirmation, since it is already unlocked.
        Do($"tap {Tips} Btn_CloseWindow", "tap UIRoot Btn_ShowTip", Free(1));
        Assert.False(Active("CWGo"));
        Assert.Equal(Tip(0), Shown);
        // Waiting the second entry of m_AdNeedTime readies hint 1. It replaces hint 0 in the view
        // and is saved.
        Do($"wait {M.m_AdNeedTime[1]}", $"tap {Tips} Btn_NextPre 1", "tap UIRoot Btn_CWYNYes");
        Assert.Equal(Tip(1), Shown);
        Assert.Equal(1, PlayerPrefs.GetInt("Mission1FreeTip1"));
        Do($"tap {Tips} Btn_NextPre -1");
        Assert.Equal(Tip(0), Shown);
        Assert.True(Active("NextBtnGo"));
    }

    [Fact]
    public void FromMissionTwoTheRateDialogComesFirstAndRatingIsSaved()
    {
        PlayerPrefs.SetInt("Mission2", 1);
        Host.Start();
        Enter();
        // Console output is captured only around the rating taps, to find the OpenURL line, and is
        // restored in finally.
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            Do("tap UIRoot Btn_ShowTip", Free(1));
            Assert.Equal("Enjoying the game? Please rate us!", TextOf("CWContent"));
            Do("tap UIRoot Btn_CWYNYes");
        }
        finally { Console.SetOut(console); }
        Assert.Contains("OpenURL: " + AppConst.LikeUrl, output.ToString());
        Assert.Equal(1, PlayerPrefs.GetInt("IsApprise"));

        // With IsApprise saved the rate dialog is skipped, and the free-hint wait applies.
        Do("tap UIRoot Btn_ShowTip", Free(1));
        Assert.StartsWith("Please wait", TextOf("FloatingText"));
        Assert.False(Active("CWGo"));
    }

    [Fact]
    public void AnOwnedHintIsSpentOnTheMissionAndShowsEveryHintFromThenOn()
    {
        PlayerPrefs.SetInt("TipCount", 2);
        Host.Start();
        Enter();
        Assert.Equal("2", TextOf("TipCountText"));
        Do("tap UIRoot Btn_ShowTip", $"tap {Tips} Btn_OpenBuyPanel");
        Assert.Equal("Use one hint?", TextOf("CWContent"));
        Do("tap UIRoot Btn_CWYNYes");
        // Spending one owned hint shows every sprite of the mission and saves Mission1Tip.
        string all = Tip(Enumerable.Range(0, M.m_TipSprites.Length).ToArray());
        Assert.Equal(all, Shown);
        Assert.Equal("1", TextOf("TipCountText"));
        Assert.Equal(1, PlayerPrefs.GetInt("TipCount"));
        Assert.Equal(1, PlayerPrefs.GetInt("Mission1Tip"));

        // Reopening shows all hints again without asking or spending another.
        Do($"tap {Tips} Btn_CloseWindow", "tap UIRoot Btn_ShowTip");
        Assert.False(Active("CWGo"));
        Assert.Equal(all, Shown);
        Assert.Equal("1", TextOf("TipCountText"));
    }

    [Fact]
    public void HintPacksGoToTheStoreAndOnlyAPurchaseLetThroughAddsThem()
    {
        Enter();
        Do("tap UIRoot Btn_ShowTip", $"tap {Tips} Btn_OpenBuyPanel");
        Assert.Equal("2 hints,5 hints,8 hints", string.Join(",", Enumerable.Range(0, 3).Select(i => TextOf("BuyTipText" + i))));
        // Without an approved purchase nothing loads and the count stays 0.
        Do($"tap {Tips} Btn_BuyTip 2");
        Assert.False(Active("LoadingGo"));
        Assert.Equal("0", TextOf("TipCountText"));
        Assert.Equal(0, PlayerPrefs.GetInt("TipCount"));

        UnityPurchasing.ApproveNextPurchase();
        // The approved purchase adds the five-hint pack within 31 s of game time, leaving no
        // loading or confirmation open.
        Do("tap UIRoot Btn_ShowTip", $"tap {Tips} Btn_OpenBuyPanel", $"tap {Tips} Btn_BuyTip 5", "wait 31");
        Assert.False(Active("LoadingGo"));
        Assert.False(Active("CWGo"));
        Assert.Equal("5", TextOf("TipCountText"));
        Assert.Equal(5, PlayerPrefs.GetInt("TipCount"));
    }
}
