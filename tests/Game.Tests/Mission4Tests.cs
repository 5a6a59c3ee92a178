/*
 * Plays Mission 4. The toy goes on the X-ray, and the table and curtain give the knife and the
 * paper. The computer login shows the key, the knife on the toy yields it, and the key plus the
 * code opens the door. The constructor already places the toy, so every test starts with it on the
 * X-ray.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Mission4Tests : GameTest
{
    const string M = "Mission4(Clone)", Pc = "Panel4_Computer", Table = "Panel4_Table", Door = "ME4_Door(Clone)", XRay = "ME4_XRay(Clone)";

    public Mission4Tests()
    {
        StartMission(4);
        Talk();
        Do($"tap {M} Btn_GetToy", Pick(1), $"tap {M} Btn_SetToy");
    }

    static bool Has(string item) => Get<Window_Bag>("Window_Bag(Clone)").HasItem(item, out _);

    /// <summary>
    /// One keypad tap per character of the code.
    /// </summary>
    static void Code(string code)
    {
        foreach (char c in code) Do($"tap {Door} Btn_ItemClick {c}");
    }

    [Fact]
    public void MissionFourFromStartToDoor()
    {
        Assert.Equal(1f, Get<Image>("XrayToyImage").color.a);
        // The first table tap gives no knife yet; a second one is needed.
        Do($"tap {Table} SetActive true", $"tap {Table} Btn_OpenTable");
        Assert.False(Has("Knife"));
        // The first curtain tap does not show the cupboard; the second does.
        Do($"tap {Table} Btn_OpenTable", $"tap {Table} SetActive false", $"tap {M} Btn_OpenCurtain");
        Assert.False(Active("Panel4_CupBoard"));
        Do($"tap {M} Btn_OpenCurtain", "tap Panel4_CupBoard Btn_GetPaper", "tap Panel4_CupBoard SetActive false");
        Assert.True(Has("Knife") && Has("Paper"));

        Do($"tap {Pc} SetActive true", $"tap {Pc} Btn_StartComputer", "wait 1");
        Assert.Equal("Computer1", Get<Image>("ComputerImage").sprite.name);
        // 2568 turns the input red; 2586 logs in.
        Do($"tap {Pc} Btn_Login", "type ME4_Computer(Clone)/InputField 2568", "tap ME4_Computer(Clone) Btn_Login");
        Assert.Equal(Color.red, Get<Text>("InputText").color);
        Do("type ME4_Computer(Clone)/InputField 2586", "tap ME4_Computer(Clone) Btn_Login");
        Assert.False(Active("ME4_Computer(Clone)"));
        Assert.Equal("Computer3", Get<Image>($"{Pc}/ComputerImage").sprite.name);
        Assert.Equal(Color.white, Get<Image>($"{Pc}/KeyImage").color);

        // Two knife taps on the toy give the key, use up the knife and clear the key image on the
        // computer.
        Do($"tap {Pc} SetActive false", $"tap {M} Btn_SetToy", Pick(1), $"tap {XRay} Btn_KnifeToy", $"tap {XRay} Btn_KnifeToy", "tap UIRoot Btn_MissionExtendsClose");
        Assert.True(Has("Key") && !Has("Knife"));
        Assert.Equal(Color.clear, Get<Mission4>(M).m_ComputerPanel.m_KeyImage.color);

        Do($"tap {M} Btn_OpenDoor", Pick(2), $"tap {Door} Btn_InsertKey");
        Assert.True(Active(Door));
        Code("5456");
        Assert.False(Active(Door));
        Do($"tap {M} Btn_OpenDoor");
        AssertLedTo(5);
    }

    [Fact]
    public void XRayNeedsTheKnifeAndTheDoorBothCodeAndKey()
    {
        Do($"tap {M} Btn_SetToy", $"tap {XRay} Btn_KnifeToy");
        Assert.False(Has("Key"));
        Assert.Equal(0f, Get<Image>("ToyBrokenImage").color.a);
        Do("tap UIRoot Btn_MissionExtendsClose");

        Do($"tap {M} Btn_OpenDoor");
        // Five digits are typed but only four fields fill, giving 5455; one Back empties even the
        // first field.
        Code("54556");
        Assert.Equal("5455", string.Concat(TextOf("PassowrdText0"), TextOf("PassowrdText1"), TextOf("PassowrdText2"), TextOf("PassowrdText3")));
        Do($"tap {Door} Btn_Back");
        Assert.Equal("", TextOf("PassowrdText0"));
        // The right code without the key leaves the door panel open and the door image clear.
        Code("5456");
        Assert.True(Active(Door));
        Do("tap UIRoot Btn_MissionExtendsClose", $"tap {M} Btn_OpenDoor");
        Assert.True(Active(M) && Active(Door));
        Assert.Equal(0f, Get<Image>($"{M}/DoorImage").color.a);
    }
}
