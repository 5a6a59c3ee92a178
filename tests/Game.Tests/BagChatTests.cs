/*
 * Exercises the dialogue window and the bag through scripted taps: chat lines typing out, the ad
 * mask held back while a dialogue runs, selecting and combining items, the scrolling slot list and
 * the leave-room confirmation. The tests share StartMission1 for entry, and the bag tests read
 * state back through Items and the Window_Bag component.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BagChatTests : GameTest
{
    /// <summary>
    /// One tap first completes a line that is still typing, and the next tap moves on to the
    /// following line, as the first test checks.
    /// </summary>
    const string Next = "tap Window_Chat(Clone) Btn_ContentClick";

    static Window_Bag Bag => Get<Window_Bag>("Window_Bag(Clone)");

    /// <summary>
    /// Slots without m_Info are skipped, so a freed slot does not count as an item.
    /// </summary>
    static string[] Items() => Host.Find("VerticalTrans").GetComponentsInChildren<BagItem>().Where(b => b.m_Info != null).Select(b => b.m_Info.m_ItemName).ToArray();

    static void StartMission1()
    {
        Do("tap Window_Start(Clone) Btn_MissionClick");
        Talk();
    }

    [Fact]
    public void DialogueTypesEachLineWithSpeakerAndStartsTheAdTimerWhenDone()
    {
        Do("tap Window_Start(Clone) Btn_MissionClick");
        string line = LanguageManager.Instance.GetText("M1_2"), typed = TextOf("ContentText");
        Assert.InRange(typed.Length, 28, 30); // 3 s at 0.1 s a character
        // Read with this argument order: the full line starts with the part typed so far.
        Assert.StartsWith(typed, line);
        Assert.Equal("Me", TextOf("ChacaterName0"));
        Assert.Equal("M1_1", Get<Image>("ChacaterImage0").sprite.name);
        Assert.False(Active("AdMaskGo"));
        Do(Next);
        Assert.Equal(line, TextOf("ContentText"));
        Do(Next);
        Assert.Equal(LanguageManager.Instance.GetText("M1_3"), TextOf("ContentText"));
        Do(Next);
        Assert.False(Active("Window_Chat(Clone)"));
        Assert.True(Active("AdMaskGo"));
    }

    [Fact]
    public void DialoguePausesTheAdTimerRunsItsCallbackOnceAndClosesAtOnceWhenEmpty()
    {
        StartMission1();
        var chat = Get<Window_Chat>("Window_Chat(Clone)");
        int calls = 0;
        // An empty dialogue leaves the window closed at once; across both openings the callbacks
        // together run once.
        chat.OpenWindow(new ChatDatas { m_NPCChatData = new ChatData[0] }, () => calls++);
        Assert.False(Active("Window_Chat(Clone)"));
        chat.OpenWindow(Prefabs.Chat(new[] { "M1_4" }, (0, "M1_6")), () => calls++);
        Do("wait 3");
        // Three seconds into the dialogue the ad mask is still hidden; it shows only after the
        // talk ends.
        Assert.False(Active("AdMaskGo"));
        Talk();
        Assert.Equal(1, calls);
        Assert.True(Active("AdMaskGo"));
    }

    [Fact]
    public void BagSelectsCombinesUsesAndIsEmptiedOnLeaving()
    {
        // With Mission2 saved as 1, Host.Start brings the menu up on Mission 2.
        PlayerPrefs.SetInt("Mission2", 1);
        Host.Start();
        Mission2Tests.TakeCardPenPaper();
        Do("tap BagItem(Clone)#3 Btn_ItemClick");
        Assert.Equal("PaperBigSprite", Get<Image>("BigIcon").sprite.name);
        Do("tap BagItem(Clone)#3 Btn_ItemClick");
        Assert.True(Bag.m_SelectedItem == null && !Active("BigGo"));
        Mission2Tests.Dial("3357074");
        // Paper in slot 3, then pen in slot 2, then the big icon: they combine into CodePaper,
        // leaving Card and CodePaper.
        Do("tap BagItem(Clone)#3 Btn_ItemClick", "tap BagItem(Clone)#2 Btn_ItemClick", "tap Window_Bag(Clone) Btn_BigIconClick");
        Assert.Equal(new[] { "Card", "CodePaper" }, Items());
        Do("tap BagItem(Clone)#2 Btn_ItemClick");
        Assert.False(Active("BigGo"));
        Do("tap BagItem(Clone)#2 Btn_ItemClick");
        Assert.Equal("CodePaperBig", Get<Image>("BigIcon").sprite.name);
        Do("tap Panel2_Flower Btn_OpenSwingPassword", "tap BagItem(Clone)#1 Btn_ItemClick", "tap ME2_SwingPassword(Clone) Btn_FlashCard");
        Assert.True(Bag.m_SelectedItem == null && Items().Length == 2); // the bag keeps the card
        // Leaving by Yes and entering again starts with an empty bag.
        Do("tap UIRoot Btn_ShowCloseConfirm", "tap UIRoot Btn_CWYNYes", "tap Window_Start(Clone) Btn_MissionClick");
        Assert.Empty(Items());
    }

    [Fact]
    public void ListScrollsPastFiveAndAFreedSlotIsReusedVisibly()
    {
        StartMission1();
        var bag = Bag;
        for (int i = 0; i < 6; i++) bag.GetItem(new ItemInfo("Item" + i));
        Do("wait 1");
        // With six items the list is scrolled to 110. Once slot 6 is used up and five remain, it
        // is back at 0.
        Assert.Equal(110, Get<RectTransform>("VerticalTrans").anchoredPosition.y);
        Do("tap BagItem(Clone)#6 Btn_ItemClick");
        bag.UseItem(true);
        Do("wait 1");
        Assert.Equal(0, Get<RectTransform>("VerticalTrans").anchoredPosition.y);
        Assert.Equal(5, Items().Length);
        // The new item fills slot 6 again and can be selected there.
        bag.GetItem(new ItemInfo("Again"));
        Do("tap BagItem(Clone)#6 Btn_ItemClick");
        Assert.Equal("Again", bag.m_SelectedItem.m_Info.m_ItemName);
    }

    [Fact]
    public void CloseButtonAsksAndOnlyYesGoesBackToTheMenu()
    {
        StartMission1();
        Do("tap UIRoot Btn_ShowCloseConfirm");
        Assert.Equal("Leave this room?", TextOf("CWContent"));
        Do("tap UIRoot Btn_CWYNNo");
        Assert.True(!Active("CWGo") && Active("Mission1(Clone)") && Active("Window_Bag(Clone)"));
        Do("tap UIRoot Btn_ShowCloseConfirm", "tap UIRoot Btn_CWYNYes");
        Assert.False(Active("Mission1(Clone)") || Active("Window_Bag(Clone)") || Active("CommonPanel") || !Active("Window_Start(Clone)"));
    }
}
