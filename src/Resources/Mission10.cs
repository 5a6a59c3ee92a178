// The Mission10 prefab (Prefabs/Missions/Mission10): ticket machine, plate and table panels, the finale, and its views ME10_*.
using UnityEngine;
using UnityEngine.UI;

public static partial class Prefabs
{
    public static GameObject Mission10()
    {
        var m = Root<Mission10>();
        // White at zero alpha: the door, ticket and box images given this colour stay invisible
        // but untinted, so raising only the alpha later shows each sprite in its own colours.
        var hidden = new Color(1, 1, 1, 0);
        m.m_MEEnd = ME10_End();
        m.m_MEFirset = ME10_Firset();
        Bind(m, "m_DoorTrigger", "m_BoxImage", "m_BoxTrigger");
        m.m_DoorImage.color = hidden;
        m.m_FinallyPanel.SetActive(false);
        m.m_MEinfos = new[] { new MEInfo { m_Name = "LittleBox", m_MEGo = ME10_LittleBox() } };
        // 0 opening, 1-2 walking out, 3-4 looking back, 5 the open door with its choice.
        m.m_ChatDatas = Array(6, i => Chat(new[] { "M10_1" }, (0, "M10_" + (i == 5 ? 7 : i + 2))));
        // The formula above gives chat i the line M10_(i+2), except chat 5, which jumps to M10_7
        // (0 gives M10_2, 4 gives M10_6). Only that last chat gets the two selection ids, and
        // index 5 must stay below the six chats made.
        m.m_ChatDatas[5].m_SelectionData.m_SelectionIds = new[] { "M10_8", "M10_9" };
        // Three waits, as many as the tip sprites loaded next. Every mission in these files keeps
        // the two arrays the same length.
        m.m_AdNeedTime = new[] { 60, 120, 180 };
        m.m_TipSprites = Sprs("M10Tip", 3);

        var machine = Bind(Add<Panel10_Matches>(m, "Panel10_Matches", false), "m_CoinTrigger");
        machine.m_Mission = m;
        machine.m_TicketImage.color = hidden;
        // With raycastTarget off, UI raycasts skip the ticket graphic, so it takes no taps while
        // it is invisible.
        machine.m_TicketTrigger.raycastTarget = false;
        Bind(Add<Panel10_Plate>(m, "Panel10_Plate", false)).m_Mission = m;
        var table = Bind(Add<Panel10_Table>(m, "Panel10_Table", false));
        table.m_Mission = m;
        table.m_BoxOpenImage.color = table.m_LittleBoxImage.color = hidden;
        table.m_LittleBoxImage.raycastTarget = false;
        return m.gameObject;
    }

    public static GameObject ME10_End()
    {
        var v = Bind(Root<ME10_End>());
        v.m_BloodImages = Array(3, i => Img(v, "BloodImage" + i));
        foreach (Image i in v.m_BloodImages) i.color = new Color(1, 0, 0, 0);
        v.m_EndImage.color = new Color(1, 1, 1, 0);
        return v.gameObject;
    }

    public static GameObject ME10_Firset()
    {
        var v = Root<ME10_Firset>();
        v.m_MEEnd = ME10_End();
        Bind(v).m_BgImage.color = new Color(0, 0, 0, 0);
        return v.gameObject;
    }

    public static GameObject ME10_LittleBox()
    {
        var v = Root<ME10_LittleBox>();
        v.m_NumSprites = Sprs("Num", 10);
        v.m_BoxNumImages = Array(4, i => Img(v, "BoxNum" + i));
        v.m_BoxNumMaskImages = Array(4, i => Img(v, "BoxNumMask" + i));
        // This has to run after m_NumSprites is filled, since it reads the first entry: all four
        // box digits start on sprite 0.
        foreach (Image n in v.m_BoxNumImages) n.sprite = v.m_NumSprites[0];
        v.m_MEPasswordGo = ME10_Password();
        Bind(v).m_KeyImage.color = new Color(1, 1, 1, 0);
        v.m_KeyImage.raycastTarget = false;
        return v.gameObject;
    }

    public static GameObject ME10_Password()
    {
        var v = Root<ME10_Password>();
        v.m_BoxNumBigImages = Array(4, i => Img(v, "BoxNumBig" + i));
        // Each strip is a RectTransform under the big image with the same index, so BoxNumBig2
        // holds NumStrip2.
        v.m_BoxNumTrans = Array(4, i => Add<RectTransform>(v.m_BoxNumBigImages[i], "NumStrip" + i));
        return v.gameObject;
    }
}
