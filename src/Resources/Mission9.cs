// The Mission9 prefab (Prefabs/Missions/Mission9): bed, blackboard, match wheels and table panels, and its views ME9_*.
using UnityEngine;
using UnityEngine.UI;

public static partial class Prefabs
{
    public static GameObject Mission9()
    {
        var m = Root<Mission9>();
        // White at zero alpha, shared by the second paper, the door and the blackboard's paper.
        var hidden = new Color(1, 1, 1, 0);
        m.m_MEDoorGo = ME9_Door();
        m.m_MECircleGo = ME9_Circle();
        Bind(m);
        m.m_Paper2Image.color = m.m_DoorImage.color = hidden;
        m.m_ScaleBackGo.SetActive(false);
        m.m_MEinfos = new[] { new MEInfo { m_Name = "Box", m_MEGo = ME9_Box() } };
        m.m_ChatDatas = new[] { Chat(new[] { "M9_1" }, (0, "M9_2"), (0, "M9_3")) };
        m.m_AdNeedTime = new[] { 60, 120, 180 };
        // Three waits, one for each tip sprite loaded next.
        m.m_TipSprites = Sprs("M9Tip", 3);

        // Bind(...) yields the panel back, so its mission reference is set in the same statement.
        Bind(Add<Panel9_Bed>(m, "Panel9_Bed", false)).m_Mission = m;
        var board = Bind(Add<Panel9_BlackBoard>(m, "Panel9_BlackBoard", false));
        board.m_Mission = m;
        board.m_PaperImage.color = hidden;
        var wheels = Add<Panel9_ControlMatches>(m, "Panel9_ControlMatches", false);
        wheels.m_Images = Array(4, i => Img(wheels, "Wheel" + i));
        // Each wheel's text is a child of that wheel's image and starts as A. The images must
        // exist first, because the lambda reads m_Images[i].
        wheels.m_Texts = Array(4, i => Txt(wheels.m_Images[i], "WheelText" + i, "A"));
        Bind(wheels).m_Mission = m;
        wheels.m_TipImage.color = Color.red;
        Bind(Add<Panel9_Table>(m, "Panel9_Table", false)).m_Mission = m;
        return m.gameObject;
    }

    public static GameObject ME9_Door()
    {
        var v = Bind(Root<ME9_Door>());
        v.m_CardImage.color = new Color(1, 1, 1, 0);
        return v.gameObject;
    }

    public static GameObject ME9_Circle() => Root<ME9_Circle>().gameObject;

    public static GameObject ME9_Box()
    {
        var v = Root<ME9_Box>();
        v.m_ItemSprites = Sprs("Shape", 5);
        v.m_ItemImages = Array(4, i => Img(v, "ItemImage" + i));
        // All four shape slots start on sprite 0 of the five loaded.
        foreach (Image shape in v.m_ItemImages) shape.sprite = v.m_ItemSprites[0];
        // The card lies under the lid and takes taps once the shapes read 2410.
        Bind(v).m_CardImage.raycastTarget = false;
        return v.gameObject;
    }
}
