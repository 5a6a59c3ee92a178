// Mission 9 played from the menu: photo, match wheels, box of shapes, card and door; and the rules they rest on.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Mission9Tests : GameTest
{
    /// <summary>
    /// Door and Shape are complete step strings. Shape ends with a space so that Turn can append
    /// the wheel index.
    /// </summary>
    const string M = "Mission9(Clone)", Door = "tap Mission9(Clone) Btn_DoorClick", Shape = "tap ME9_Box(Clone) Btn_ItemClick ";

    public Mission9Tests()
    {
        StartMission(9);
        Talk();
    }

    // Taps wheel i of a view counts[i] times.
    internal static void Turn(string tap, params int[] counts)
    {
        // Turn(Shape, 2, 4, 1) gives 2, 4 and 1 taps, with 0, 1 and 2 appended as the argument.
        for (int i = 0; i < counts.Length; i++)
            for (int n = 0; n < counts[i]; n++) Do(tap + i);
    }

    static bool Has(string item) => Get<Window_Bag>("Window_Bag(Clone)").HasItem(item, out _);

    // The bed photo onto the blackboard (it stays in slot 1), then the wheels to APTN.
    static void SolveWheels()
    {
        // The photo has to be on the blackboard before the wheels are set. The counts 0, 7, 10, 3
        // for wheels 0 to 3 solve them, and the tip image then turns green.
        Do("tap Panel9_Bed SetActive true", "tap Panel9_Bed Btn_GetPaper", "tap Panel9_Bed SetActive false",
            "tap Panel9_BlackBoard SetActive true", Pick(1), "tap Panel9_BlackBoard Btn_SetPaper", "tap Panel9_BlackBoard SetActive false",
            "tap Panel9_ControlMatches SetActive true");
        Turn("tap Panel9_ControlMatches Btn_ItemClick ", 0, 7, 10, 3);
        Do("tap Panel9_ControlMatches SetActive false");
    }

    static void TakeFromTable(params string[] items)
    {
        Do("tap Panel9_Table SetActive true");
        // Each name is appended to Btn_Get, so items are taken in argument order: Key then Box
        // puts the key in slot 2 and the box in slot 3.
        foreach (string item in items) Do("tap Panel9_Table Btn_Get" + item);
        Do("tap Panel9_Table SetActive false");
    }

    [Fact]
    public void FromTheBedToTheDoorThatLeadsToMission10()
    {
        SolveWheels();
        Assert.Equal(Color.white, Get<Image>(M + "/Paper2Image").color);
        Assert.Equal(Color.green, Get<Panel9_ControlMatches>("Panel9_ControlMatches").m_TipImage.color);
        TakeFromTable("Key", "Box");
        Do(Pick(3));
        Turn(Shape, 2, 4, 1);
        Do("tap ME9_Box(Clone) Btn_GetCard");
        Assert.False(Active("ME9_Box(Clone)"));
        Assert.False(Has("Box"));
        // Once the box is gone, slot 3 holds the card, and that card is selected at the door.
        Do(Door, Pick(3));
        var view = Get<ME9_Door>("ME9_Door(Clone)");
        // Btn_FlashCard is called on the view directly. Sixty frames are then stepped while
        // recording whether the text ever read LOADING, and after a further second it must read OK
        // with the view closed.
        view.Btn_FlashCard();
        bool loading = false;
        for (int i = 0; i < 60; i++, Engine.Step(Engine.FrameTime)) loading |= view.m_Text.text == "LOADING";
        Do("wait 1");
        Assert.True(loading);
        Assert.Equal("OK", view.m_Text.text);
        Assert.False(Active("ME9_Door(Clone)"));
        // The key in slot 2 then opens the door, and the next door tap reaches mission 10.
        Do(Pick(2), Door);
        Assert.Equal(1, Get<Image>(M + "/DoorImage").color.a);
        Do(Door);
        AssertLedTo(10);
    }

    [Fact]
    public void TheDoorWantsTheWheelsThenTheCardBeforeTheKey()
    {
        // Before the wheels are solved, a door tap opens no view.
        Do(Door);
        Assert.False(Active("ME9_Door(Clone)"));
        SolveWheels();
        TakeFromTable("Key");
        // With the wheels solved but no card, flashing fails: m_IsFlashCard stays false and the
        // door image stays hidden.
        Do(Pick(2), Door, "tap ME9_Door(Clone) Btn_FlashCard");
        Assert.True(Active("ME9_Door(Clone)"));
        Assert.False(Get<Mission9>(M).m_IsFlashCard);
        Assert.Equal(0, Get<Image>(M + "/DoorImage").color.a);
    }

    [Fact]
    public void OnlyShapes2410FreeTheCardAndEachShapeWrapsAfterFive()
    {
        TakeFromTable("Box");
        Do(Pick(1));
        // Counts 2, 4, 0, 1 leave the card locked. Adding 0, 0, 1, 4 gives totals of 2, 4, 1 and
        // 5, and 5 wraps to 0, so the shapes read 2, 4, 1, 0.
        Turn(Shape, 2, 4, 0, 1);
        Assert.False(Get<Image>("CardImage").raycastTarget);
        Turn(Shape, 0, 0, 1, 4);
        Assert.True(Get<Image>("CardImage").raycastTarget);
    }
}
