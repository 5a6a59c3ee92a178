// The Mission3 prefab (Prefabs/Missions/Mission3) with its panels, and its view prefab ME3_Password.
using UnityEngine;
using UnityEngine.UI;

public static partial class Prefabs
{
    public static GameObject Mission3()
    {
        var m = Root<Mission3>();
        m.m_ScalerTrans = Add<RectTransform>(m, "Scaler");
        m.m_KnifeImage = Img(m.m_ScalerTrans, "KnifeImage");
        m.m_KnifeImage.raycastTarget = false;
        m.m_RopeTrans = Add<RectTransform>(m, "Rope");
        m.m_ManTrans = Add<RectTransform>(m, "Man");
        m.m_BtnBackGo = Go(m, "BtnBackGo", false);
        Bind(m, "m_DoorTrigerImage");
        // Color.clear is black at zero alpha, unlike the white-transparent colour used for the
        // faded images in the other missions.
        m.m_BoardImage.color = Color.clear;
        Faded(m.m_CurtainOpenImage, m.m_DoorImage);
        m.m_ChatDatas = new[] { Chat(new[] { "M3_1" }, (0, "M3_2"), (0, "M3_3")), Chat(new[] { "M3_1" }, (0, "M3_4"), (0, "M3_5")) };
        // Three waits, one for each of the three tip sprites loaded next.
        m.m_AdNeedTime = new[] { 60, 120, 180 };
        m.m_TipSprites = Sprs("M3Tip", 3);

        var board = Add<Panel3_Board>(m, "Panel3_Board", false);
        // The board and the heart panel each get their own four HeartImage children. The names
        // repeat, but the parents differ.
        board.m_HeartImages = Array(4, i => Img(board, "HeartImage" + i));
        Faded(board.m_HeartImages);
        Bind(board, "m_TriggerImage").m_Mission = m;

        var box = Add<Panel3_Box>(m, "Panel3_Box", false);
        box.m_StrewImages = Array(2, i => Img(box, "StrewImage" + i));
        box.m_CoverTrans = Add<RectTransform>(box, "Cover");
        box.m_keyCoverTrans = Add<RectTransform>(box, "KeyCover");
        box.m_KeyTrans = Img(box, "Key").transform;
        box.m_ME3Password = ME3_Password();
        Bind(box).m_Mission = m;

        Bind(Add<Panel3_Garbage>(m, "Panel3_Garbage", false)).m_Mission = m;

        var heart = Add<Panel3_Heart>(m, "Panel3_Heart", false);
        heart.m_HeartImages = Array(4, i => Img(heart, "HeartImage" + i));
        heart.m_ButtonImages = Array(4, i => Img(heart, "ButtonImage" + i));
        // None of the four buttons takes taps at first, because raycastTarget off keeps them out
        // of UI raycasts.
        foreach (Image b in heart.m_ButtonImages) b.raycastTarget = false;
        // Each text takes one character of the string: PinText0 gets 8 and PinText4 gets 9. A
        // count above 5 would index past the string and throw.
        heart.m_PinTexts = Array(5, i => Txt(heart, "PinText" + i, "80419"[i].ToString()));
        heart.m_HeartSprites = Sprs("Heart", 6);
        heart.m_GloveTrans = Img(heart, "Glove").transform;
        Bind(heart).m_Mission = m;
        Faded(heart.m_HeartImages);
        Faded(heart.m_PinTexts);
        Faded(heart.m_ElineImage);

        var water = Bind(Add<Panel3_Water>(m, "Panel3_Water", false));
        water.m_Mission = m;
        // The clean water stays out of raycasts, so taps on it pass to the graphics behind it.
        water.m_WaterCleanImage.raycastTarget = false;
        Faded(water.m_WaterHandImage, water.m_WaterCleanImage, water.m_WaterDirtyImage, water.m_GloveImage);
        return m.gameObject;
    }

    public static GameObject ME3_Password()
    {
        var v = Root<ME3_Password>();
        v.m_NumTriggerImages = Array(5, i => Img(v, "NumTrigger" + i));
        // Array<Transform> fixes the element type, so the new RectTransforms fill a Transform
        // array.
        v.m_NumTrans = Array<Transform>(5, i => Add<RectTransform>(v, "Num" + i));
        // All five strips start at the same place, 720 units below their parent's local origin on
        // y.
        foreach (Transform t in v.m_NumTrans) t.localPosition = new Vector3(0, -720, 0);
        return v.gameObject;
    }
}
