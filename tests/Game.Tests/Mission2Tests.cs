/*
 * Plays Mission 2. TakeCardPenPaper and Dial are shared with the bag tests, and each test begins
 * from a saved Mission2 flag so the menu opens on this mission. Pen and paper combine into the
 * code paper only after the answered call. The keypad needs the card flashed before it takes
 * digits, and it opens the door only on the code.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Mission2Tests : GameTest
{
    const string M = "Mission2(Clone)", Keypad = "ME2_SwingPassword(Clone)";

    public Mission2Tests()
    {
        PlayerPrefs.SetInt("Mission2", 1);
        Host.Start();
    }

    /// <summary>Starts Mission 2 and takes the card, the pen and the paper (slots 1, 2, 3).</summary>
    internal static void TakeCardPenPaper()
    {
        Do("tap Window_Start(Clone) Btn_MissionClick");
        Talk();
        Do("tap Panel2_Car SetActive true", "tap Panel2_Car Btn_GetCard", "tap Panel2_Car Btn_OpenBox", "tap Panel2_Car Btn_OpenBox",
            "tap Panel2_Flower SetActive true", "tap Panel2_Flower Btn_GetPaper");
    }

    /// <summary>
    /// Each digit is one Btn_SetNum tap; an empty number only opens the panel and picks up the
    /// phone.
    /// </summary>
    internal static void Dial(string number)
    {
        Do("tap Panel2_Phone SetActive true", "tap Panel2_Phone Btn_GetPhone");
        foreach (char c in number) Do("tap Panel2_Phone Btn_SetNum " + c);
    }

    /// <summary>
    /// Slot 3 (paper), then slot 2 (pen), then the big icon.
    /// </summary>
    static void Combine() => Do("tap BagItem(Clone)#3 Btn_ItemClick", "tap BagItem(Clone)#2 Btn_ItemClick", "tap Window_Bag(Clone) Btn_BigIconClick");

    [Fact]
    public void FromStartToDoorLeadsToMission3()
    {
        TakeCardPenPaper();
        Dial("335707");
        // The seventh digit is set by a direct call. The call shows SPEAKING, and the text is
        // empty again 3 s later.
        Get<Panel2_Phone>("Panel2_Phone").Btn_SetNum("4");
        Assert.Equal("SPEAKING", TextOf("Panel2_Phone/NumText"));
        Do("wait 3");
        Assert.Equal("", TextOf("Panel2_Phone/NumText"));
        Do("tap Panel2_Phone Btn_Close");
        Combine();
        Assert.Equal("CodePaperBig", Get<Image>("BigIcon").sprite.name);
        Do("tap Panel2_Flower Btn_OpenSwingPassword", "tap BagItem(Clone)#1 Btn_ItemClick", $"tap {Keypad} Btn_FlashCard");
        // Code 35687 closes the keypad and shows the door.
        foreach (char c in "35687") Do($"tap {Keypad} Btn_SetNum " + c);
        Assert.False(Active(Keypad));
        Assert.Equal(1, Get<Image>(M + "/DoorImage").color.a);
        Do($"tap {M} Btn_DoorClick");
        Assert.False(Active(M));
        AssertLedTo(3);
    }

    [Fact]
    public void PaperAndPenCombineOnlyAfterTheAnsweredCall()
    {
        TakeCardPenPaper();
        var bag = Get<Window_Bag>("Window_Bag(Clone)");
        Combine();
        // A wrong number leaves the display empty, and the combine still fails.
        Dial("5276843");
        Assert.Equal("", TextOf("Panel2_Phone/NumText"));
        Combine();
        Assert.False(bag.HasItem("CodePaper", out _));
        Dial("3357074");
        // Picking the phone up again straight after the answered call leaves the combine failing.
        Dial("");
        Combine();
        Assert.True(bag.HasItem("Paper", out _) && !bag.HasItem("CodePaper", out _));

        // Closed while the answered call still blinks: the call counts and the phone stays down.
        Do("tap Panel2_Phone Btn_Close");
        Dial("335707");
        Get<Panel2_Phone>("Panel2_Phone").Btn_SetNum("4");
        Do("tap Panel2_Phone Btn_Close");
        Combine();
        Assert.True(bag.HasItem("CodePaper", out _));
    }

    [Fact]
    public void AViewLeftOpenIsGoneWithItsPanelWhenTheMissionStartsAgain()
    {
        TakeCardPenPaper();
        // Leaves with the keypad view open, then enters again.
        Do("tap Panel2_Flower Btn_OpenSwingPassword", "tap UIRoot Btn_ShowCloseConfirm", "tap UIRoot Btn_CWYNYes", "tap Window_Start(Clone) Btn_MissionClick");
        Assert.False(Active("MissionExpandsPanel"));
    }

    [Fact]
    public void KeypadTakesDigitsOnlyAfterTheCardAndOpensOnlyOnTheCode()
    {
        TakeCardPenPaper();
        Do("tap Panel2_Flower Btn_OpenSwingPassword", $"tap {Keypad} Btn_SetNum 3");
        Assert.Equal("", TextOf("ME2_SwingPassword(Clone)/Text"));
        Do("tap BagItem(Clone)#2 Btn_ItemClick", $"tap {Keypad} Btn_FlashCard");
        Assert.Equal(Color.red, Get<Image>(Keypad + "/LightImage").color);
        Do("tap BagItem(Clone)#1 Btn_ItemClick", $"tap {Keypad} Btn_FlashCard");
        // Six digits are typed and two taken back, so 356888 becomes 3568; the 7 that follows
        // makes 35687, which opens the door.
        foreach (char c in "356888") Do($"tap {Keypad} Btn_SetNum " + c);
        Do($"tap {Keypad} Btn_Back", $"tap {Keypad} Btn_Back");
        Assert.Equal("3568", TextOf("ME2_SwingPassword(Clone)/Text"));
        Assert.False(Get<Image>(M + "/DoorImage").raycastTarget);
        Do($"tap {Keypad} Btn_SetNum 7");
        Assert.True(Get<Image>(M + "/DoorImage").raycastTarget);
    }
}
