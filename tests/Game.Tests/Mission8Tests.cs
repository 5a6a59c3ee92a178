/*
 * Plays mission 8 through scripted taps: a sliding-tile box, a cupboard, a computer login and a
 * door. Checks cover sprites, alpha, raycast flags, bag contents and the Mission9 flag. The
 * constructor starts the mission and calls Talk before any test step. TakeTheKey needs the box in
 * its start layout, since Solution is a fixed tap sequence. StartTheComputer taps, waits a second
 * and taps again, after which the login view is open for typing.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Mission8Tests : GameTest
{
    const string Box = "ME8_Box(Clone)", Cup = "Panel8_CupBoard", Pc = "Panel8_Computer", Login = "ME8_ComputerLogin(Clone)";

    // The shortest way from the start layout to every tile in its own cell.
    static readonly int[] Solution = { 11, 10, 6, 5, 1, 0, 4, 8, 9, 5, 6, 10, 9, 5, 1, 2, 6, 7, 11, 12 };

    public Mission8Tests()
    {
        StartMission(8);
        Talk();
    }

    /// <summary>
    /// Finds the BoxItem image by its path under the box view, so the index names a cell, not a
    /// tile.
    /// </summary>
    static Image Cell(int i) => Get<Image>(Box + "/BoxItem" + i);

    // Newspaper, then the key from the solved box: the bag holds them in that order.
    static void TakeTheKey()
    {
        // The newspaper comes first, so it is in slot 1 and the key in slot 2, which are the slot
        // numbers the tests select.
        Do("tap Mission8(Clone) Btn_GetNewspaper", "tap Mission8(Clone) Btn_OpenBox");
        foreach (int cell in Solution) Do($"tap {Box} Btn_ItemClick {cell}");
        Do($"tap {Box} Btn_GetKey", "tap UIRoot Btn_MissionExtendsClose");
    }

    static void StartTheComputer() => Do($"tap {Pc} SetActive true", $"tap {Pc} Btn_ComputerClick", "wait 1", $"tap {Pc} Btn_ComputerClick");

    [Fact]
    public void PlayedFromTheNewspaperToTheDoorItLeadsToMissionNine()
    {
        TakeTheKey();
        // The key in slot 2 opens cupboard door 1 and stays in the bag. The paper from the cloths
        // therefore lands in slot 3, and the screw from the computer in slot 4, the item selected
        // at the door.
        Do($"tap {Cup} SetActive true", "tap BagItem(Clone)#2 Btn_ItemClick", $"tap {Cup} Btn_OpenDoor0 1",
            $"tap {Cup} Btn_ClothsClick", "tap ME8_Cloths(Clone) Btn_GetPaper", "tap UIRoot Btn_MissionExtendsClose", $"tap {Cup} SetActive false");
        StartTheComputer();
        // The door needs two OpenDoor taps with the screw selected before mission 9 is reached.
        Do($"type {Login}/InputField bibe", $"tap {Login} Btn_Login", $"tap {Pc} Btn_ComputerClick", $"tap {Pc} Btn_GetScrew",
            $"tap {Pc} SetActive false", "tap Panel8_Door SetActive true", "tap BagItem(Clone)#4 Btn_ItemClick",
            "tap Panel8_Door Btn_OpenDoor", "tap Panel8_Door Btn_OpenDoor");

        AssertLedTo(9);
    }

    [Fact]
    public void OnlyATileBesideTheEmptyCellMovesAndResetRestoresTheStart()
    {
        // With cell 12 empty, taps on cells 10 and 8 are refused.
        Do("tap Mission8(Clone) Btn_OpenBox", $"tap {Box} Btn_ItemClick 10", $"tap {Box} Btn_ItemClick 8");
        Assert.Equal(0f, Cell(12).color.a);
        Assert.Equal("Tile7", Cell(10).sprite.name);

        // Tapping 11 moves Tile11 into 12, and tapping 7 moves Tile6 into 11. Tapping 12 is then
        // refused, because the empty cell is now 7.
        Do($"tap {Box} Btn_ItemClick 11", $"tap {Box} Btn_ItemClick 7", $"tap {Box} Btn_ItemClick 12");
        Assert.Equal("Tile6", Cell(11).sprite.name);
        Assert.Equal(0f, Cell(7).color.a);
        Assert.Equal("Tile11", Cell(12).sprite.name);
        Assert.False(Get<Image>("KeyImage").raycastTarget);
        Assert.Equal(0f, Get<Image>("BoxOpenImage").color.a);

        // Reset puts Tile6 back in 7 and Tile11 in 11 and empties 12, and from there the Solution
        // taps open the box.
        Do($"tap {Box} Btn_Reset");
        Assert.Equal("Tile6", Cell(7).sprite.name);
        Assert.Equal(1f, Cell(7).color.a);
        Assert.Equal("Tile11", Cell(11).sprite.name);
        Assert.Equal(0f, Cell(12).color.a);
        foreach (int cell in Solution) Do($"tap {Box} Btn_ItemClick {cell}");
        Assert.True(Get<Image>("KeyImage").raycastTarget);
        Assert.Equal(Color.white, Get<Image>("BoxOpenImage").color);
    }

    [Fact]
    public void ACupboardDoorOpensOnlyWithTheKeySelectedAndTheKeyStays()
    {
        TakeTheKey();
        var cloth = Get<Panel8_CupBoard>(Cup).m_ClothImage;
        // With the newspaper in slot 1 selected, door 0 stays shut.
        Do($"tap {Cup} SetActive true", "tap BagItem(Clone)#1 Btn_ItemClick", $"tap {Cup} Btn_OpenDoor0 0");
        Assert.False(cloth.raycastTarget);

        // With the key selected the door opens, the key stays in the bag and the selection clears;
        // closing the panel later turns the cloth trigger off again.
        Do("tap BagItem(Clone)#2 Btn_ItemClick", $"tap {Cup} Btn_OpenDoor0 0");
        Assert.True(cloth.raycastTarget);
        Assert.True(InBag("Key"));
        Assert.Null(Get<Window_Bag>("Window_Bag(Clone)").m_SelectedItem);

        Do($"tap {Cup} SetActive false");
        Assert.False(cloth.raycastTarget);
    }

    [Fact]
    public void TheComputerLogsInOnlyWithTheWordAndTheDoorOpensOnlyWithTheScrew()
    {
        StartTheComputer();
        // A wrong word turns the input red and keeps the login view open. Typing again restores
        // black, and BiBe, which differs from the bibe of the full run only in case, is accepted.
        Do($"type {Login}/InputField bibi", $"tap {Login} Btn_Login");
        Assert.Equal(Color.red, Get<Text>("InputText").color);
        Assert.True(Active(Login));

        Do($"type {Login}/InputField BiBe");
        Assert.Equal(Color.black, Get<Text>("InputText").color);
        Assert.Equal("BiBe", TextOf("InputText"));
        Do($"tap {Login} Btn_Login");
        Assert.False(Active(Login));
        // The screw is taken before the newspaper, so the screw is in slot 1 and the newspaper in
        // slot 2, and the newspaper alone leaves the door closed.
        Do($"tap {Pc} Btn_ComputerClick", $"tap {Pc} Btn_GetScrew", "tap Mission8(Clone) Btn_GetNewspaper",
            $"tap {Pc} SetActive false", "tap Panel8_Door SetActive true", "tap BagItem(Clone)#2 Btn_ItemClick", "tap Panel8_Door Btn_OpenDoor");
        Assert.Equal(1f, Get<Image>("DoorCloseImage").color.a);

        Do("tap BagItem(Clone)#1 Btn_ItemClick", "tap Panel8_Door Btn_OpenDoor", "tap Panel8_Door Btn_OpenDoor");
        Assert.Equal(1, PlayerPrefs.GetInt("Mission9"));
    }
}
