/*
 * Drives mission 5 through scripted taps and checks bag contents, image sprites, alpha and raycast
 * flags after each step. The constructor starts the mission and taps the chat twice, so every test
 * begins with the chat window closed, as the first test asserts. TakeTubes, Fill and Enter are
 * step helpers the tests chain in a fixed order: the tubes must be taken before any Fill, and the
 * door view must be open before Enter. One test plays through to mission 6; the others probe the
 * mixing, centrifuge and lock rules.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Mission5Tests : GameTest
{
    const string M = "Mission5(Clone)", Fuge = "Panel5_Centrifuge", Chat = "Window_Chat(Clone) Btn_ContentClick";
    /// <summary>
    /// Fill uses one index both as the Btn_OpenBeaker argument and into this array, so the two
    /// orders go together.
    /// </summary>
    static readonly string[] Beakers = { "ME5_BeakerRed(Clone)", "ME5_BeakerBlue(Clone)", "ME5_BeakerGreen(Clone)" };

    public Mission5Tests()
    {
        StartMission(5);
        Do("tap " + Chat, "tap " + Chat);
    }

    // Dips the tube in a slot into beaker 0 red, 1 blue or 2 green, and closes the beaker.
    static void Fill(int slot, int beaker) =>
        Do($"tap {M} Btn_OpenBeaker {beaker}", Pick(slot), $"tap {Beakers[beaker]} Btn_GetColor", "tap UIRoot Btn_MissionExtendsClose");

    /// <summary>
    /// Afterwards the test expects a plain Testtube in slots 1 to 3 and the tube panel no longer
    /// taking taps.
    /// </summary>
    static void TakeTubes() =>
        Do($"tap {M} Btn_GetTesttube2", "tap Panel5_Testtube Btn_GetTesttube", $"tap {M} Btn_OpenTable", $"tap {M} Btn_OpenTable");

    static void Enter(string code)
    {
        // Each character becomes one tap, passed as the button argument, so "675248" makes six
        // taps in that order.
        foreach (char c in code) Do("tap ME5_Door(Clone) Btn_ItemClick " + c);
    }

    [Fact]
    public void MissionFiveFromStartToDoor()
    {
        Assert.False(Active("Window_Chat(Clone)"));
        TakeTubes();
        Assert.Equal(new[] { "Testtube", "Testtube", "Testtube" }, new[] { Item(1), Item(2), Item(3) });
        Assert.False(Get<Image>("Panel5_Testtube").raycastTarget);

        // Slot 2 goes red, then blue, then green: red and blue give Purple, as checked below, and
        // the third colour turns the tube Black.
        Fill(1, 0); Fill(2, 0); Fill(3, 0); Fill(2, 1); Fill(2, 2);
        Assert.Equal(new[] { "Red", "Black", "Red" }, new[] { Item(1), Item(2), Item(3) });
        // Selecting the black tube and tapping the bucket empties it back to a plain Testtube.
        Do(Pick(2), "tap Panel5_Bucket Btn_Clear");
        Assert.Equal("Testtube", Item(2));
        // Red then blue gives Purple in slot 2, and green added to the Red tube in slot 3 gives
        // Yellow.
        Fill(2, 0); Fill(2, 1); Fill(3, 2);
        Assert.Equal(new[] { "Red", "Purple", "Yellow" }, new[] { Item(1), Item(2), Item(3) });

        for (int i = 0; i < 3; i++) Do(Pick(1), $"tap {Fuge} Btn_SetTesttube");
        Assert.Null(Item(1));
        Assert.Equal(new[] { "Red", "Yellow", "Purple" }, new[] { 0, 1, 2 }.Select(i => Get<Image>("TesttubeImage" + i).sprite.name));
        // Start shows a clear tube in the last image and turns on the take trigger. Three
        // SetTesttube taps with nothing picked hand the tubes back, turn the trigger off and leave
        // TesttubeClear in slot 3.
        Do($"tap {Fuge} Btn_Start");
        Assert.Equal("TesttubeClearSprite", Get<Image>("TesttubeImage2").sprite.name);
        Assert.True(Get<Image>("GetTesttubeTrigger").raycastTarget);
        for (int i = 0; i < 3; i++) Do($"tap {Fuge} Btn_SetTesttube");
        Assert.False(Get<Image>("GetTesttubeTrigger").raycastTarget);
        Assert.Equal("TesttubeClear", Item(3));

        Do($"tap {M} Btn_OpenPaint");
        // Three cleared tubes go onto the paint view one at a time; the third makes PaintImage2
        // fully opaque and leaves slot 1 empty.
        for (int i = 0; i < 3; i++) Do(Pick(1), "tap ME5_Paint(Clone) Btn_SetPaint");
        Assert.Equal(1f, Get<Image>("PaintImage2").color.a);
        Assert.Null(Item(1));

        Do("tap UIRoot Btn_MissionExtendsClose", $"tap {M} Btn_OpenDoor");
        // The exact six-character code closes the door view and makes DoorImage opaque; the next
        // door tap moves on to mission 6.
        Enter("675248");
        Assert.False(Active("ME5_Door(Clone)"));
        Assert.Equal(1f, Get<Image>("DoorImage").color.a);
        Do($"tap {M} Btn_OpenDoor");
        AssertLedTo(6);
    }

    [Fact]
    public void BeakersMixOnlyTheThreePairsAndBlackGoesToTheBucket()
    {
        TakeTubes();
        // Green then blue gives Navy in slot 1. Blue twice leaves slot 2 Blue, so a repeated
        // colour changes nothing, and slot 3 is Red.
        Fill(1, 2); Fill(1, 1); Fill(2, 1); Fill(2, 1); Fill(3, 0);
        Assert.Equal(new[] { "Navy", "Blue", "Red" }, new[] { Item(1), Item(2), Item(3) });
        Fill(1, 0);
        Assert.Equal("Black", Item(1));
        // These are the same taps as Fill with the blue beaker, here checking that a Black tube
        // takes no more colour.
        Do($"tap {M} Btn_OpenBeaker 1", Pick(1), $"tap {Beakers[1]} Btn_GetColor", "tap UIRoot Btn_MissionExtendsClose");
        Assert.Equal("Black", Item(1));
        // No pick comes before this tap, so it acts on the tube selected in the step before; the
        // selection is expected to be empty afterwards.
        Do("tap Panel5_Bucket Btn_Clear");
        Assert.Equal("Testtube", Item(1));
        Assert.Null(Get<Window_Bag>("Window_Bag(Clone)").m_SelectedItem);
    }

    [Fact]
    public void CentrifugeTakesOnlyTheThreeColoursAndRunsOnlyWhenFull()
    {
        TakeTubes();
        Fill(1, 0); Fill(2, 1);
        // Blue is refused and red is taken. The bag then closes up, so the next pick of slot 2
        // offers a plain Testtube, which is also refused. Start with one tube set leaves the take
        // trigger off.
        Do(Pick(2), $"tap {Fuge} Btn_SetTesttube", Pick(1), $"tap {Fuge} Btn_SetTesttube", Pick(2), $"tap {Fuge} Btn_SetTesttube", $"tap {Fuge} Btn_Start");
        Assert.Equal(new[] { "Blue", "Testtube" }, new[] { Item(1), Item(2) });
        Assert.Equal("Red", Get<Image>("TesttubeImage0").sprite.name);
        Assert.False(Get<Image>("GetTesttubeTrigger").raycastTarget);
        // The centrifuge has not run, so SetTesttube with nothing picked hands back nothing and
        // slot 3 stays empty.
        Do($"tap {Fuge} Btn_SetTesttube");
        Assert.Null(Item(3));
    }

    [Fact]
    public void DoorLockOpensOnlyOnTheExactCode()
    {
        Do($"tap {M} Btn_OpenDoor");
        // All seven characters show in the display, yet closing and reopening the view leaves the
        // door locked.
        Enter("6752498");
        Assert.Equal("6752498", TextOf("PasswordText"));
        Do("tap UIRoot Btn_MissionExtendsClose", $"tap {M} Btn_OpenDoor");
        Assert.True(Active("ME5_Door(Clone)"));
        Assert.Equal(0f, Get<Image>("DoorImage").color.a);
        // The text survives the reopen. Two Back taps remove the last two characters, leaving
        // 67524, and appending 8 makes 675248, the exact code.
        Do("tap ME5_Door(Clone) Btn_Back", "tap ME5_Door(Clone) Btn_Back");
        Enter("8");
        Assert.False(Active("ME5_Door(Clone)"));
        Assert.Equal(1f, Get<Image>("DoorImage").color.a);
    }
}
