/*
 * Plays Mission 3. The knife opens the box for paper and wire. The paper and a cleaned glove
 * prepare the board and the heart panel, whose wheels set the pin code read back by Pins, and that
 * code opens the box lock for the key. Turn and OpenBox are shared by the full run and the rule
 * checks.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Mission3Tests : GameTest
{
    const string M = "Mission3(Clone)", Box = "Panel3_Box", Heart = "Panel3_Heart", Chat = "Window_Chat(Clone) Btn_ContentClick";

    /// <summary>
    /// Each test starts Mission 3 and taps twice past the opening chat.
    /// </summary>
    public Mission3Tests()
    {
        StartMission(3);
        Do("tap " + Chat, "tap " + Chat);
    }

    static bool Has(string item) => Get<Window_Bag>("Window_Bag(Clone)").HasItem(item, out _);

    // Taps wheel i of the target code[i] times.
    static void Turn(string target, string code)
    {
        // Example: Turn(x, "0513") taps wheel 0 no times, wheel 1 five times, wheel 2 once and
        // wheel 3 three times.
        for (int i = 0; i < code.Length; i++)
            for (int n = 0; n < code[i] - '0'; n++) Do($"tap {target} {i}");
    }

    static string Pins() => string.Concat(TextOf("PinText0"), TextOf("PinText1"), TextOf("PinText2"), TextOf("PinText3"), TextOf("PinText4"));

    // Knife from the zoomed hand cart, then the box opened with it for paper and wire (left open).
    static void OpenBox()
    {
        Do($"tap {M} Btn_GetKnife", $"tap {M} Btn_Back",
            $"tap {Box} SetActive true", Pick(1), $"tap {Box} Btn_OpenBox", $"tap {Box} Btn_GetPaper", $"tap {Box} Btn_GetELine");
    }

    [Fact]
    public void MissionThreeFromStartToDoor()
    {
        Do($"tap {M} Btn_HandCartClick");
        Assert.True(Active("BtnBackGo") && Get<Image>("KnifeImage").raycastTarget);
        OpenBox();
        // The box cover has moved to y 520, StrewImage1 is clear and the knife was used up.
        Assert.Equal(520f, Host.Find("Cover").transform.localPosition.y);
        Assert.Equal(0f, Get<Image>("StrewImage1").color.a);
        Assert.True(Has("Paper") && Has("ELine") && !Has("Knife"));

        Do($"tap {Box} SetActive false", "tap Panel3_Board SetActive true", Pick(1), "tap Panel3_Board Btn_SetPaper", "tap Panel3_Board SetActive false",
            "tap Panel3_Garbage SetActive true", "tap Panel3_Garbage Btn_GetGlove", "tap Panel3_Garbage SetActive false",
            "tap Panel3_Water SetActive true", "tap Panel3_Water Btn_WaterHandClick", Pick(2), "tap Panel3_Water Btn_CleanGlove", "tap Panel3_Water SetActive false");
        Assert.Equal(Color.white, Get<Image>("BoardImage").color);
        Assert.True(Has("GloveClean") && !Has("GloveDirty") && !Has("Paper"));

        Do($"tap {Heart} SetActive true", Pick(2), $"tap {Heart} Btn_SetGlove", Pick(1), $"tap {Heart} Btn_SetEline");
        Assert.True(Get<Image>("ButtonImage0").raycastTarget);
        // Turning 0513 sets the pins to 75236 and makes the fourth button untouchable.
        Turn(Heart + " Btn_ChangeHeart", "0513");
        Assert.Equal("75236", Pins());
        Assert.False(Get<Image>("ButtonImage3").raycastTarget);

        Do($"tap {Heart} SetActive false", $"tap {Box} SetActive true", $"tap {Box} Btn_OpenPassword");
        // The pin code from the heart panel opens the box lock.
        Turn("ME3_Password(Clone) Btn_LockItemClick", "75236");
        Assert.False(Active("ME3_Password(Clone)"));
        Assert.Equal(-285f, Host.Find("KeyCover").transform.localPosition.y);
        Do($"tap {Box} Btn_GetKey", $"tap {Box} SetActive false", $"tap {M} Btn_RopeClick", "wait 3");
        Assert.Equal(LanguageManager.Instance.GetText("M3_4"), TextOf("ContentText"));

        // Pick(1) at the door with the chat closed. The first tap only shows the open door; the
        // second leads on.
        Do("tap " + Chat, "tap " + Chat, Pick(1), $"tap {M} Btn_OpenDoor");
        Assert.False(Active("Window_Chat(Clone)"));
        Assert.Equal(1f, Get<Image>("DoorImage").color.a);
        Do($"tap {M} Btn_OpenDoor");
        AssertLedTo(4);
    }

    [Fact]
    public void HeartPanelTakesOnlyTheCleanGloveAndThenTheWire()
    {
        Do($"tap {M} Btn_HandCartClick");
        OpenBox();
        // The wire comes before the glove, and the glove is still dirty, so the heart buttons stay
        // off and the pins keep 80419.
        Do($"tap {Box} SetActive false", "tap Panel3_Garbage SetActive true", "tap Panel3_Garbage Btn_GetGlove", $"tap {Heart} SetActive true", Pick(2), $"tap {Heart} Btn_SetEline", Pick(3), $"tap {Heart} Btn_SetGlove");
        Assert.True(Has("ELine") && Has("GloveDirty"));
        Assert.False(Get<Image>("ButtonImage0").raycastTarget);
        Assert.Equal("80419", Pins());
    }

    [Fact]
    public void BoxLockStaysShutOnAWrongCodeAndTheBoxNeedsTheKnife()
    {
        Do($"tap {Box} SetActive true", $"tap {Box} Btn_OpenBox", $"tap {Box} Btn_OpenPassword");
        // 75235 differs from 75236 only in the last digit.
        Turn("ME3_Password(Clone) Btn_LockItemClick", "75235");
        Assert.True(Active("ME3_Password(Clone)"));
        Assert.Equal(0f, Host.Find("KeyCover").transform.localPosition.y);
        Assert.Equal(0f, Host.Find("Cover").transform.localPosition.y);
        Assert.True(Get<Image>("StrewTriggerImage").raycastTarget);
    }
}
