// Mission 10 played from the menu to both endings and the congratulation dialog; and the rules they rest on.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Mission10Tests : GameTest
{
    const string M = "Mission10(Clone)", Door = "tap Mission10(Clone) Btn_DoorClick", Next = "tap Window_Chat(Clone) Btn_ContentClick";
    const string Wheel = "tap ME10_Password(Clone) Btn_PasswordClick ";

    /// <summary>
    /// Every test starts Mission 10 and taps past the first chat line.
    /// </summary>
    public Mission10Tests()
    {
        StartMission(10);
        Do(Next);
    }

    static bool Has(string item) => Get<Window_Bag>("Window_Bag(Clone)").HasItem(item, out _);

    /// <summary>
    /// Full tap commands pass through unchanged; others get the panel put in front.
    /// Use("Panel10_Plate", "Btn_GetKey") runs "tap Panel10_Plate SetActive true", then "tap
    /// Panel10_Plate Btn_GetKey", then "tap Panel10_Plate SetActive false".
    /// </summary>
    static void Use(string panel, params string[] taps)
    {
        Do($"tap {panel} SetActive true");
        foreach (string tap in taps) Do(tap.StartsWith("tap") ? tap : $"tap {panel} {tap}");
        Do($"tap {panel} SetActive false");
    }

    // The small key from the plate (slot 1) opens the table box; the little box goes to slot 2.
    static void TakeLittleBox()
    {
        Use("Panel10_Plate", "Btn_GetKey");
        Use("Panel10_Table", Pick(1), "Btn_OpenBox", "Btn_GetLittleBox");
    }

    /// <summary>
    /// Both choices reach the end; only choice 0 with Yes on the rating dialog logs the OpenURL
    /// line.
    /// </summary>
    [Theory]
    [InlineData(0, "Too late to run.", "Btn_CWYNYes")]
    [InlineData(1, "Wait... who is there?", "Btn_CWYNNo")]
    public void FromThePlateToTheEndingAndBackToTheMenu(int choice, string lastLine, string answer)
    {
        Use("Panel10_Plate", "Btn_GetCoin", "Btn_GetKey");
        Use("Panel10_Matches", Pick(1), "Btn_InsertCoin", "Btn_GetTicket");
        Use("Panel10_Table", Pick(2), "Btn_OpenBox", "Btn_GetTip", "Btn_GetLittleBox");
        Do(Pick(5), "tap ME10_LittleBox(Clone) Btn_OpenBox");
        // Code 3579 on the little box's wheels gives the key, and the box then leaves the bag.
        Mission9Tests.Turn(Wheel, 3, 5, 7, 9);
        Do("tap ME10_LittleBox(Clone) Btn_GetKey");
        Assert.True(Has("Ticket") && Has("Tip") && Has("Key"));
        Assert.False(Has("LittleBox") || Active("ME10_LittleBox(Clone)"));
        // With the item in slot 5 selected, two door taps and one chat tap lead to the choice.
        Do(Pick(5), Door, Door, Next);
        Assert.Equal("Walk out", TextOf("SelectionText1"));
        Do("tap Window_Chat(Clone) Btn_Selection " + choice, Next, "wait 2");
        Assert.Equal(lastLine, TextOf("ContentText"));
        Do(Next);
        Assert.True(Active("ME10_End(Clone)") && Active("FinallyPanel"));
        // Console output is captured only for the end tap and the answer, to look for the OpenURL
        // line.
        TextWriter stdout = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            Do("tap ME10_End(Clone) Btn_Click");
            Assert.Equal("You escaped every room! Would you rate us?", TextOf("CWContent"));
            Do("tap UIRoot " + answer);
        }
        finally { Console.SetOut(stdout); }
        Assert.Equal(choice == 0, log.ToString().Contains("OpenURL: " + AppConst.LikeUrl));
        Assert.False(Active("CWGo") || Active(M));
        Assert.True(Active("Window_Start(Clone)"));
    }

    [Fact]
    public void TheSmallKeyOpensTheTableBoxButNotTheDoorAndOnlyTheCoinBuysTheTicket()
    {
        // Inserting with no coin selected leaves the ticket untouchable.
        Use("Panel10_Matches", "Btn_InsertCoin");
        Assert.False(Get<Panel10_Matches>("Panel10_Matches").m_TicketTrigger.raycastTarget);
        TakeLittleBox();
        // The small key at the door leaves the door transparent and starts no dialogue, and the
        // little box stays in the bag.
        Do(Pick(1), Door, Door);
        Assert.Equal(0, Get<Image>(M + "/DoorImage").color.a);
        Assert.False(Active("Window_Chat(Clone)"));
        Assert.True(Has("LittleBox"));
    }

    [Fact]
    public void OnlyCode3579OpensTheLittleBox()
    {
        TakeLittleBox();
        Do(Pick(2), "tap ME10_LittleBox(Clone) Btn_OpenBox");
        // Code 3578 keeps the wheels open and the key out of reach. One more tap on wheel 3 makes
        // 3579 and opens it.
        Mission9Tests.Turn(Wheel, 3, 5, 7, 8);
        Assert.True(Active("ME10_Password(Clone)"));
        Assert.False(Get<Image>("ME10_LittleBox(Clone)/KeyImage").raycastTarget);
        Do(Wheel + 3);
        Assert.False(Active("ME10_Password(Clone)"));
        Assert.True(Get<Image>("ME10_LittleBox(Clone)/KeyImage").raycastTarget);
    }
}
