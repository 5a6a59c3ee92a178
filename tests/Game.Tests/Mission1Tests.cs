/*
 * Plays Mission 1 through scripted taps. GetPaperAndCard collects the paper and the card; one test
 * then follows the full door sequence to Mission 2, and another checks the door's order rules. Bag
 * slots are tapped by position, so the order items are taken in decides which slot holds what.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Mission1Tests : GameTest
{
    const string M = "Mission1(Clone)";

    /// <summary>Starts Mission 1 and takes the paper and the card.</summary>
    static void GetPaperAndCard()
    {
        Do("tap Window_Start(Clone) Btn_MissionClick");
        Talk();
        Do($"tap {M} Btn_OpenCupboard", $"tap {M} Btn_GetPaper", $"tap {M} Btn_OpenCurtain", $"tap {M} Btn_OpenCurtain",
            "tap Panel1_Windowsill Btn_MoveFlowerPot", "tap Panel1_Windowsill Btn_GetCard", "tap Panel1_Windowsill SetActive false");
    }

    [Fact]
    public void FromStartToDoorLeadsToMission2()
    {
        GetPaperAndCard();
        // Slots follow the order items were taken, so slot 1 is the paper and slot 2 the card.
        Do("tap Panel1_DoorDown SetActive true", "tap BagItem(Clone)#1 Btn_ItemClick", "tap Panel1_DoorDown Btn_TriggerClick",
            "tap Panel1_DoorUp SetActive true", "tap BagItem(Clone)#2 Btn_ItemClick", "tap Panel1_DoorUp Btn_Click",
            "tap Panel1_DoorDown Btn_PaperClick", "tap BagItem(Clone)#3 Btn_ItemClick");
        Get<Panel1_DoorUp>("Panel1_DoorUp").Btn_Click(); // the key, as its tap
        // Half a second in, the man is fully shown; by three seconds the upper door panel has
        // closed and both images are clear.
        Do("wait 0.5");
        Assert.Equal(1, Get<Image>(M + "/ManImage").color.a);
        Do("wait 2.5");
        Assert.False(Active("Panel1_DoorUp"));
        Assert.Equal(0, Get<Image>(M + "/ManImage").color.a);
        Assert.Equal(0, Get<Image>(M + "/CloseDoorImage").color.a);
        Assert.True(Get<Image>(M + "/CloseDoorImage").raycastTarget);
        Assert.Equal("Stranger", TextOf("ChacaterName0"));
        Talk();
        Do($"tap {M} Btn_DoorClick");
        AssertLedTo(2);
        Host.Start(); // saved: the menu now starts on Mission 2, whose picture is "Mission1"
        Assert.Equal("Mission1", Get<Image>("MissionImage").sprite.name);
    }

    [Fact]
    public void DoorRefusesTheCardBeforeThePaperAndGivesNoKeyBeforeTheCard()
    {
        GetPaperAndCard();
        var bag = Get<Window_Bag>("Window_Bag(Clone)");
        // With the card before the paper, the card is not flashed, and the lower trigger with
        // nothing selected takes no paper.
        Do("tap Panel1_DoorUp SetActive true", "tap BagItem(Clone)#2 Btn_ItemClick", "tap Panel1_DoorUp Btn_Click");
        Assert.False(Get<Panel1_DoorUp>("Panel1_DoorUp").m_IsFlashCard);
        Do("tap Panel1_DoorDown SetActive true", "tap Panel1_DoorDown Btn_TriggerClick");
        Assert.False(Get<Panel1_DoorDown>("Panel1_DoorDown").m_IsSetPaper);
        // With the card never flashed, the paper tap gives no key and the paper stays in the bag.
        Do("tap BagItem(Clone)#1 Btn_ItemClick", "tap Panel1_DoorDown Btn_TriggerClick", "tap Panel1_DoorDown Btn_PaperClick");
        Assert.False(bag.HasItem("Key", out _));
        Assert.True(bag.HasItem("Paper", out _));
    }
}
