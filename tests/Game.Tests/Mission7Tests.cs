/*
 * Plays mission 7 through scripted taps and checks the rules of the box, the cupboard and the
 * door. TakeTheKey runs the whole opening in a fixed order, and its bag slot numbers depend on
 * which items are held at each step, so its steps cannot be reordered. TapParts expects the box
 * view to be open and EnterCode the door view. State is read from public fields of the mission and
 * cupboard components, and from the Mission8 flag in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Mission7Tests : GameTest
{
    const string Box = "ME7_Box(Clone)", Door = "ME7_Door(Clone)", Cup = "Panel7_CupBoard";

    public Mission7Tests()
    {
        StartMission(7);
    }

    static void TapParts(params int[] counts)
    {
        // Part index p gets counts[p] taps, so TapParts(4, 4, 3, 2) gives 4, 4, 3 and 2 taps on
        // parts 0 to 3.
        for (int part = 0; part < counts.Length; part++)
            for (int i = 0; i < counts[part]; i++) Do($"tap {Box} Btn_ItemClick {part}");
    }

    // From the dark room to the key: the bag then holds the opened letter and the key.
    static void TakeTheKey()
    {
        Do("tap Mission7(Clone) Btn_LightOn");
        for (int i = 0; i < 4; i++) Do("tap Window_Chat(Clone) Btn_ContentClick");
        // Knife, box and letter land in slots 1 to 3 in that order. Selecting the letter and then
        // the knife and tapping the big icon opens the letter, and tapping the box in slot 2 opens
        // the box view for TapParts.
        Do("tap Mission7(Clone) Btn_KnifeScale", "tap Mission7(Clone) Btn_GetKnife", "tap Mission7(Clone) Btn_ScaleBack",
            $"tap {Cup} SetActive true", $"tap {Cup} Btn_OpenBox 3", $"tap {Cup} Btn_GetBox",
            $"tap {Cup} Btn_OpenLetter 5", $"tap {Cup} Btn_GetLetter", $"tap {Cup} SetActive false",
            "tap BagItem(Clone)#3 Btn_ItemClick", "tap BagItem(Clone)#1 Btn_ItemClick", "tap Window_Bag(Clone) Btn_BigIconClick",
            "tap BagItem(Clone)#2 Btn_ItemClick");
        // These counts reveal the key; the second test shows that 4, 4, 4, 2 does not.
        TapParts(4, 4, 3, 2);
        Do($"tap {Box} Btn_GetKey");
    }

    static void EnterCode(string code)
    {
        // Each character is passed as the Btn_Password argument, one tap per character.
        foreach (char c in code) Do($"tap {Door} Btn_Password {c}");
    }

    [Fact]
    public void PlayedFromTheLightToTheDoorItLeadsToMissionEight()
    {
        TakeTheKey();
        Assert.True(InBag("OpenedLetter") && InBag("Key"));
        Assert.False(InBag("Box") || InBag("Letter") || InBag("Knife"));
        Assert.False(Active(Box));

        Do("tap Mission7(Clone) Btn_DoorClick");
        // Here the code goes in before the key; the last test inserts the key first, and both
        // orders open the door.
        EnterCode("1717");
        Do("tap BagItem(Clone)#2 Btn_ItemClick", $"tap {Door} Btn_InsertKey", "tap Mission7(Clone) Btn_DoorClick");

        AssertLedTo(8);
    }

    [Fact]
    public void TheBoxShowsTheKeyOnlyForExactCountsCountedAfreshOnEachOpening()
    {
        // The box is the only item, so it sits in slot 1 and tapping it opens the box view.
        Do($"tap {Cup} SetActive true", $"tap {Cup} Btn_OpenBox 3", $"tap {Cup} Btn_GetBox", "tap BagItem(Clone)#1 Btn_ItemClick");
        TapParts(4, 4, 4, 2);
        Assert.False(Get<Image>("KeyImage").raycastTarget);

        // Closing and reopening the box counts from zero again, so the right counts now reveal the
        // key.
        Do("tap UIRoot Btn_MissionExtendsClose", "tap BagItem(Clone)#1 Btn_ItemClick");
        TapParts(4, 4, 3, 2);
        Assert.True(Get<Image>("KeyImage").raycastTarget);
        Assert.Equal(1f, Get<Image>("KeyImage").color.a);
    }

    [Fact]
    public void TheCupboardShowsOnlyTheOpenDoorsContentsAndClosesOnLeaving()
    {
        var cup = Host.Find(Cup).GetComponent<Panel7_CupBoard>();
        Do($"tap {Cup} SetActive true", $"tap {Cup} Btn_OpenBox 3");
        // Opening box 3 enables its trigger and shows Inside3. Opening letter 5 afterwards hides
        // what box 3 holds, so only one door's contents show at a time.
        Assert.True(cup.m_BoxTrigger.raycastTarget);
        Assert.Equal(1f, Get<Image>("Inside3").color.a);

        Do($"tap {Cup} Btn_OpenLetter 5");
        Assert.False(cup.m_BoxTrigger.raycastTarget);
        Assert.Equal(0f, Get<Image>("Inside3").color.a);
        Assert.True(cup.m_LetterTrigger.raycastTarget);

        // Deactivating the panel turns off the letter trigger and hides the letter image.
        Do($"tap {Cup} SetActive false");
        Assert.False(cup.m_LetterTrigger.raycastTarget);
        Assert.Equal(0f, cup.m_LetterImage.color.a);
    }

    [Fact]
    public void TheDoorOpensOnlyWithTheSelectedKeyAndTheRightCodeKeyFirst()
    {
        TakeTheKey();
        var mission = Get<Mission7>("Mission7(Clone)");
        // With nothing selected, InsertKey leaves m_IsInsertKey false.
        Do("tap Mission7(Clone) Btn_DoorClick", $"tap {Door} Btn_InsertKey");
        Assert.False(mission.m_IsInsertKey);

        // The key selected in slot 2 is used up on insertion, while 1718 is rejected.
        Do("tap BagItem(Clone)#2 Btn_ItemClick", $"tap {Door} Btn_InsertKey");
        Assert.False(InBag("Key"));
        EnterCode("1718");
        Assert.False(mission.m_IsPassword);
        // With the wrong code, a door tap only reopens the door view and Mission8 stays 0.
        Do("tap UIRoot Btn_MissionExtendsClose", "tap Mission7(Clone) Btn_DoorClick");
        Assert.True(Active(Door));
        Assert.Equal(0, PlayerPrefs.GetInt("Mission8"));

        // One Back removes the final 8, and typing 7 completes 1717. The view closes, the door
        // image shows, and the next door tap sets Mission8 to 1.
        Do($"tap {Door} Btn_Back");
        EnterCode("7");
        Assert.False(Active(Door));
        Assert.Equal(1f, mission.m_DoorImage.color.a);
        Do("tap Mission7(Clone) Btn_DoorClick");
        Assert.Equal(1, PlayerPrefs.GetInt("Mission8"));
    }
}
