// The Mission 1 prefab (Prefabs/Missions/Mission1): the room with cupboard, curtain and door, its
// three panels, and the dialogue helper Chat that the mission builders share.
using UnityEngine;
using UnityEngine.UI;

public static partial class Prefabs
{
    public static GameObject Mission1()
    {
        var m = Root<Mission1>();
        var hidden = new Color(1, 1, 1, 0);
        m.m_panelDoorDown = Bind(Add<Panel1_DoorDown>(m, "Panel1_DoorDown", false));
        m.m_panelDoorUp = Bind(Add<Panel1_DoorUp>(m, "Panel1_DoorUp", false), "m_TriggerImage");
        m.m_panelDoorDown.m_Mission = m.m_panelDoorUp.m_Mission = m;
        m.m_panelDoorDown.m_PaperImage.color = m.m_panelDoorDown.m_keyImage.color = hidden;
        m.m_panelDoorDown.m_PaperImage.raycastTarget = false;
        m.m_panelDoorUp.m_CardTrans = Add<RectTransform>(m.m_panelDoorUp, "CardTrans");
        m.m_CurtaionOpenGo = Bind(Add<Panel1_Windowsill>(m, "Panel1_Windowsill", false)).gameObject;
        m.m_ScaleTrans = Add<RectTransform>(m, "ScaleTrans");
        Bind(m);
        m.m_PaperImage.raycastTarget = m.m_CloseDoorImage.raycastTarget = false;
        m.m_CurtaionOpenIamge.color = m.m_CupboardOpenImage.color = m.m_ManImage.color = hidden;
        m.m_BackBtnGo.SetActive(false);
        m.m_TipSprites = Sprs("Mission1Tip", 3);
        m.m_AdNeedTime = new[] { 60, 120, 180 };
        m.m_ChatDatas = new[]
        {
            Chat(new[] { "M1_1" }, (0, "M1_2"), (0, "M1_3")),
            Chat(new[] { "M1_1", "M1_4" }, (1, "M1_5"), (0, "M1_6")),
        };
        return m.gameObject;
    }

    /// <summary>Dialogue data: the speakers' name ids (each with a portrait) and the lines as (speaker, text id).</summary>
    public static ChatDatas Chat(string[] names, params (int npc, string text)[] lines) => new ChatDatas
    {
        m_NPCNamesId = names,
        m_NPCSprites = Array(names.Length, i => Spr(names[i])),
        m_NPCChatData = Array(lines.Length, i => new ChatData { m_NPCIndex = lines[i].npc, m_NPCTextId = lines[i].text }),
        m_SelectionData = new SelectionData { m_SelectionIds = new string[0] },
    };
}
