// Mission 6 (the washroom) and its views: big box with its code lock, little box, computer.
using UnityEngine;
using UnityEngine.UI;

public static partial class Prefabs
{
    public static GameObject Mission6()
    {
        var m = Root<Mission6>();
        m.m_ScaleTrans = Add<RectTransform>(m, "ScaleTrans");
        m.m_MEComputerGo = ME6_Computer();
        Bind(m);
        m.m_DoorImage.color = m.m_ManImage.color = Color.clear;
        m.m_BrokenImages = Array(2, i => Img(m, "BrokenImage" + i));
        foreach (Image i in m.m_BrokenImages) i.color = Color.clear;
        m.m_CloseGo.SetActive(false);
        m.m_SceneryGo.SetActive(false);
        m.m_TipSprites = Sprs("M6_Tip", 3);
        m.m_AdNeedTime = new[] { 60, 120, 180 };
        m.m_MEinfos = new[] { new MEInfo { m_Name = "LittleBox", m_MEGo = ME6_LittleBox() } };
        // Combining Tape with NewsPaper gives NewsPaperTape, a Normal item, unlike the Tip items
        // that missions 2 and 7 produce.
        m.m_CombiInfos = new[] { new CSInfo { m_OldName = "NewsPaper", m_PartName = "Tape", m_NewName = "NewsPaperTape",
            m_ItemType = ItemType.Normal, m_Sprite = Spr("NewsPaperTape"), m_BigSprite = Spr("NewsPaperTapeBig") } };
        // Two names are shared by both chats below. The first number of each pair there is 0 or 1,
        // matching the two entries.
        string[] names = { "M6_1", "M6_2" };
        m.m_ChatDatas = new[] { Chat(names, (0, "M6_3"), (0, "M6_4")), Chat(names, (1, "M6_5"), (0, "M6_6"), (1, "M6_7")) };

        var e = Add<Panel6_Elevator>(m, "Panel6_Elevator", false);
        e.m_Mission = m;
        // Bind(e) yields the panel back, so both open-door images are cleared in one chained
        // assignment.
        Bind(e).m_DoorOpen1Image.color = e.m_DoorOpen2Image.color = Color.clear;
        var s = Add<Panel6_Service>(m, "Panel6_Service", false);
        s.m_Mission = m;
        s.m_MEBigBoxGo = ME6_BigBox();
        Bind(s).m_GlassBrokenImage.color = Color.clear;
        return m.gameObject;
    }

    public static GameObject ME6_BigBox()
    {
        var v = Root<ME6_BigBox>();
        v.m_MEPasswordGo = ME6_Password();
        Bind(v);
        // The little box and the tape start invisible and out of UI raycasts, so neither can be
        // tapped until something changes them.
        foreach (Image i in new[] { v.m_LittleBoxImage, v.m_TapeImage })
        {
            i.color = Color.clear;
            i.raycastTarget = false;
        }
        v.m_BoxNumImages = Array(4, i => Img(v, "BoxNumImage" + i));
        v.m_BoxNumMaskImages = Array(4, i => Img(v, "BoxNumMaskImage" + i));
        // These sprites are loaded after the digit images here. ME10_LittleBox loads its sprites
        // first because it reads one right away.
        v.m_NumSprites = Sprs("Num", 10);
        return v.gameObject;
    }

    public static GameObject ME6_Password()
    {
        var v = Root<ME6_Password>();
        v.m_BoxNumBigImages = Array(4, i => Img(v, "BoxNumBigImage" + i));
        // Every strip has the name BoxNumTrans; they are told apart by their parent, the big image
        // with the same index.
        v.m_BoxNumTrans = Array(4, i => Add<RectTransform>(v.m_BoxNumBigImages[i], "BoxNumTrans"));
        return v.gameObject;
    }

    public static GameObject ME6_LittleBox()
    {
        var v = Bind(Root<ME6_LittleBox>());
        v.m_KeyBottonImage.color = v.m_KeyImage.color = Color.clear;
        v.m_KeyImage.raycastTarget = false;
        v.m_RotateTrigers = Array(4, i => Img(v, "RotateTriger" + i));
        // The cast makes the lambda return Transform, so Array builds a Transform array, as
        // Array<Transform> does in ME3_Password.
        v.m_RotateTrans = Array(4, i => (Transform)Add<RectTransform>(v, "RotateTrans" + i));
        return v.gameObject;
    }

    public static GameObject ME6_Computer() => Root<ME6_Computer>().gameObject;
}
