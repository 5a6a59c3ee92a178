// The Mission 2 prefab (Prefabs/Missions/Mission2): the room with car, flower and phone, and the
// keypad view ME2_SwingPassword.
using UnityEngine;
using UnityEngine.UI;

public static partial class Prefabs
{
    public static GameObject Mission2()
    {
        var m = Root<Mission2>();
        // White at zero alpha, so the pen, the open car, the light screen, the smoke and the door
        // start invisible but untinted.
        var hidden = new Color(1, 1, 1, 0);
        var car = Bind(Add<Panel2_Car>(m, "Panel2_Car", false));
        car.m_PenImage.color = car.m_OpenImage.color = hidden;
        var flower = Add<Panel2_Flower>(m, "Panel2_Flower", false);
        flower.m_ME2SwingPassword = ME2_SwingPassword();
        Bind(flower).m_Mission = m;
        var phone = Bind(Add<Panel2_Phone>(m, "Panel2_Phone", false));
        phone.m_Mission = m;
        phone.m_NumText.color = Color.black;
        phone.m_LightScreen.color = hidden;
        m.m_ScaleTrans = Add<RectTransform>(m, "ScaleTrans");
        Bind(m);
        m.m_SmokeImage.color = m.m_DoorImage.color = hidden;
        // The door graphic stays out of UI raycasts, so it takes no taps while it is invisible.
        m.m_DoorImage.raycastTarget = false;
        m.m_BackBtnGo.SetActive(false);
        m.m_TipSprites = Sprs("Mission2Tip", 4);
        // Four waits, matching the four tip sprites loaded just above.
        m.m_AdNeedTime = new[] { 60, 120, 180, 240 };
        m.m_ChatDatas = new[] { Chat(new[] { "M2_1" }, (0, "M2_2"), (0, "M2_3")) };
        // The old name stays empty until the phone call sets it to "Paper".
        m.m_CombiInfos = new[]
        {
            new CSInfo { m_OldName = "", m_PartName = "Pen", m_NewName = "CodePaper", m_ItemType = ItemType.Tip, m_Sprite = Spr("CodePaper"), m_BigSprite = Spr("CodePaperBig") },
        };
        return m.gameObject;
    }

    public static GameObject ME2_SwingPassword()
    {
        var v = Root<ME2_SwingPassword>();
        v.m_PasswordItems = Array(10, i => Img(v, "PasswordItem" + i));
        Bind(v).m_CardImage.color = new Color(1, 1, 1, 0);
        // The light starts as opaque red, unlike the card, which is white at zero alpha.
        v.m_LightImage.color = Color.red;
        return v.gameObject;
    }
}
