// The Mission7 prefab (Prefabs/Missions/Mission7) with its cupboard panel, and its view prefabs
// ME7_Door and ME7_Box.
using UnityEngine;
using UnityEngine.UI;

public static partial class Prefabs
{
    public static GameObject Mission7()
    {
        var m = Root<Mission7>();
        m.m_ScaleTrans = Add<RectTransform>(m, "ScaleTrans");
        // The knife image and its scale trigger both sit under ScaleTrans, which is made first so
        // that it exists to be their parent.
        m.m_KnifeImage = Img(m.m_ScaleTrans, "KnifeImage");
        m.m_KnifeScaleTrigger = Img(m.m_ScaleTrans, "KnifeScaleTrigger");
        m.m_ScaleBackGo = Go(m, "ScaleBackGo", false);
        m.m_MEDoorGo = ME7_Door();
        Bind(m);
        Faded(m.m_KnifeImage, m.m_LightImage, m.m_DoorImage);
        m.m_ChatDatas = new[] { Chat(new[] { "M7_1" }, (0, "M7_2"), (0, "M7_3")) };
        m.m_AdNeedTime = new[] { 60, 120, 180 };
        m.m_TipSprites = Sprs("Mission7Tip", 3);
        m.m_MEinfos = new[] { new MEInfo { m_Name = "Box", m_MEGo = ME7_Box() } };
        // Cutting the Letter with the Knife yields OpenedLetter, a Tip item with its own small and
        // big sprites.
        m.m_CombiInfos = new[] { new CSInfo { m_OldName = "Letter", m_PartName = "Knife", m_NewName = "OpenedLetter",
            m_ItemType = ItemType.Tip, m_Sprite = Spr("OpenedLetter"), m_BigSprite = Spr("OpenedLetterBig") } };

        // Six cupboard doors; each holds its inside picture, door 3 the box and door 5 the letter.
        var p = Add<Panel7_CupBoard>(m, "Panel7_CupBoard", false);
        p.m_CupBoardImages = Array(6, i => Img(p, "CupBoard" + i));
        // The loop bound has to match the six doors made above. Each Inside image is a child of
        // its door and starts faded.
        for (int i = 0; i < 6; i++) Faded(Img(p.m_CupBoardImages[i], "Inside" + i));
        // The box and the letter hang under doors 3 and 5 themselves, not under their Inside
        // images.
        p.m_BoxImage = Img(p.m_CupBoardImages[3], "BoxImage");
        p.m_LetterImage = Img(p.m_CupBoardImages[5], "LetterImage");
        Bind(p).m_Mission = m;
        Faded(p.m_BoxImage, p.m_LetterImage);
        // Both triggers start out of UI raycasts, so the hidden box and letter take no taps.
        p.m_BoxTrigger.raycastTarget = p.m_LetterTrigger.raycastTarget = false;
        return m.gameObject;
    }

    public static GameObject ME7_Door()
    {
        var v = Root<ME7_Door>();
        // Keys 0-9, Back and Clear, all locked once the code is right.
        v.m_ItemTrigers = Array(12, i => Img(v, "ItemTriger" + i));
        Faded(Bind(v).m_InsertKeyImage);
        return v.gameObject;
    }

    public static GameObject ME7_Box()
    {
        var v = Root<ME7_Box>();
        v.m_CloseImages = Array(5, i => Img(v, "CloseImage" + i));
        Faded(Bind(v).m_KeyImage);
        // The key is faded and out of raycasts, so it cannot be tapped while it is hidden.
        v.m_KeyImage.raycastTarget = false;
        return v.gameObject;
    }
}
