/*
 * Plays mission 6 through scripted taps: service panel, glass, big box lock, little box, scenery
 * and door, checking image colours and bag contents. The constructor starts the mission and closes
 * the opening chat with two taps. BreakGlass comes first in the full run because the bench it
 * takes is what breaks the glass. Turn needs the box lock view to be open, and Has finds an item
 * in the bag window whatever its slot.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Mission6Tests : GameTest
{
    const string M = "Mission6(Clone)", S = "Panel6_Service", Box = "ME6_BigBox(Clone)", Lift = "Panel6_Elevator", Chat = "Window_Chat(Clone) Btn_ContentClick";

    public Mission6Tests()
    {
        StartMission(6);
        Do("tap " + Chat, "tap " + Chat);
    }

    static bool Has(string item) => Get<Window_Bag>("Window_Bag(Clone)").HasItem(item, out _);

    // Taps wheel i of the box lock code[i] times.
    static void Turn(string code)
    {
        // Each digit is read as a tap count, so "3689" gives 3, 6, 8 and 9 taps on wheels 0 to 3.
        for (int i = 0; i < code.Length; i++)
            for (int n = 0; n < code[i] - '0'; n++) Do("tap ME6_Password(Clone) Btn_PasswordClick " + i);
    }

    // Newspaper, tip and bench taken in the service panel (left open), glass broken with two hits.
    static void BreakGlass() => Do($"tap {S} SetActive true", $"tap {S} Btn_GetNewsPaper", $"tap {S} Btn_GetTip", $"tap {S} Btn_GetBench",
        Pick(3), $"tap {S} Btn_BrokenGlass", $"tap {S} Btn_BrokenGlass");

    [Fact]
    public void MissionSixFromStartToDoor()
    {
        Assert.False(Active("Window_Chat(Clone)"));
        BreakGlass();
        Assert.Equal(Color.white, Get<Image>("BrokenImage1").color);
        Assert.Equal(Color.clear, Get<Image>("NewsPaperImage").color);
        // The two hits use up the bench, so it is no longer in the bag.
        Assert.False(Has("Bench"));

        // A third BrokenGlass tap comes before opening the big box, as in the last test.
        Do($"tap {S} Btn_BrokenGlass", $"tap {Box} Btn_OpenBigBox");
        Turn("3689");
        Assert.False(Active("ME6_Password(Clone)"));
        Assert.Equal(1f, Get<Image>("TapeImage").color.a);
        // After the lock opens, the tape and the little box are taken, so slots 1 to 4 hold
        // newspaper, tip, tape and little box.
        Do($"tap {Box} Btn_GetTape", $"tap {Box} Btn_OpenLittleBox", "tap UIRoot Btn_MissionExtendsClose");
        Assert.Equal(new[] { "NewsPaper", "Tip", "Tape", "LittleBox" }, new[] { Item(1), Item(2), Item(3), Item(4) });

        // Selecting slot 1 and then slot 3 before the big icon tap joins the newspaper and the
        // tape into NewsPaperTape in slot 1.
        Do(Pick(1), Pick(3), "tap Window_Bag(Clone) Btn_BigIconClick", $"tap {M} Btn_SceneryClick");
        Assert.Equal("NewsPaperTape", Item(1));
        Assert.True(Active("SceneryGo"));

        // After the merge the little box sits in slot 3. Rotating parts 0 and 3 lets GetKey take
        // the key, and the key replaces the box in slot 3.
        Do(Pick(3), "tap ME6_LittleBox(Clone) Btn_RotateClick 0", "tap ME6_LittleBox(Clone) Btn_RotateClick 3", "tap ME6_LittleBox(Clone) Btn_GetKey");
        Assert.False(Active("ME6_LittleBox(Clone)"));
        Assert.False(Has("LittleBox"));
        Assert.Equal("Key", Item(3));

        // Closing the service panel brings in the man with chat line M6_5. After three chat taps
        // the key in slot 3 opens the door and the man fades out.
        Do($"tap {S} SetActive false");
        Assert.Equal(1f, Get<Image>("ManImage").color.a);
        Assert.Equal(LanguageManager.Instance.GetText("M6_5"), TextOf("ContentText"));
        Do("tap " + Chat, "tap " + Chat, "tap " + Chat, Pick(3), $"tap {M} Btn_DoorClick");
        Assert.False(Active("Window_Chat(Clone)"));
        Assert.Equal(1f, Get<Image>("DoorImage").color.a);
        Assert.Equal(0f, Get<Image>("ManImage").color.a);
        Do($"tap {M} Btn_DoorClick");
        AssertLedTo(7);
    }

    [Fact]
    public void ElevatorCrowbarOpensTheDoorsInThreeUses()
    {
        // The first CrowDoor tap, made before the crowbar is selected, changes nothing.
        Do($"tap {Lift} SetActive true", $"tap {Lift} Btn_GetCrow", $"tap {Lift} Btn_CrowDoor");
        Assert.Equal(0f, Get<Image>("DoorOpen1Image").color.a);
        Do(Pick(1), $"tap {Lift} Btn_CrowDoor");
        Assert.Equal(1f, Get<Image>("DoorOpen1Image").color.a);
        Assert.Equal(0f, Get<Image>("DoorOpen2Image").color.a);
        // No new pick is made, yet the second use opens the second door.
        Do($"tap {Lift} Btn_CrowDoor");
        Assert.Equal(1f, Get<Image>("DoorOpen2Image").color.a);
        Assert.True(Active(Lift) && Has("Corw"));
        // The third use with the crowbar closes the panel and takes the crowbar out of the bag.
        Do($"tap {Lift} Btn_CrowDoor");
        Assert.False(Active(Lift) || Has("Corw"));
    }

    [Fact]
    public void GlassBoxAndDoorHoldWithoutTheBenchTheCodeOrTheKey()
    {
        // Only the tip is taken. Tapping the glass with the tip selected, and tapping the door,
        // both leave everything unchanged.
        Do($"tap {S} SetActive true", $"tap {S} Btn_GetTip", Pick(1), $"tap {S} Btn_BrokenGlass", $"tap {M} Btn_DoorClick");
        Assert.Equal(0f, Get<Image>("GlassBrokenImage").color.a);
        Assert.False(Active(Box));
        Assert.Equal(0f, Get<Image>("DoorImage").color.a);

        // The bench is in slot 3 after the tip and the newspaper, and one hit with it shows only
        // the first crack image.
        Do($"tap {S} Btn_GetNewsPaper", $"tap {S} Btn_GetBench", Pick(3), $"tap {S} Btn_BrokenGlass");
        Assert.Equal(Color.white, Get<Image>("BrokenImage0").color);
        Assert.Equal(Color.clear, Get<Image>("BrokenImage1").color);
        Assert.True(Has("Bench"));
        Do($"tap {S} Btn_BrokenGlass", $"tap {S} Btn_BrokenGlass", $"tap {Box} Btn_OpenBigBox");
        // One wrong digit on the last wheel keeps the lock view open and the tape untouchable.
        Turn("3688");
        Assert.True(Active("ME6_Password(Clone)"));
        Assert.False(Get<Image>("TapeImage").raycastTarget);
    }
}
