// The Mission4 prefab (Prefabs/Missions/Mission4) with its panels, and its view prefabs ME4_*.
using UnityEngine;
using UnityEngine.UI;

public static partial class Prefabs
{
    public static GameObject Mission4()
    {
        var m = Root<Mission4>();
        m.m_MEXRayGo = ME4_XRay();
        m.m_MEDoorGo = ME4_Door();

        var pc = Add<Panel4_Computer>(m, "Panel4_Computer", false);
        pc.m_ComputerSprites = Sprs("Computer", 4);
        pc.m_MEComputerGo = ME4_Computer();
        Bind(pc).m_Mission = m;
        // The computer picture takes no taps, because with raycastTarget off UI raycasts skip it.
        pc.m_ComputerImage.raycastTarget = false;
        Faded(pc.m_ComputerImage, pc.m_StartButtonImage);
        pc.m_KeyImage.color = Color.clear;
        // The mission keeps a direct reference to this panel, and below it keeps one to the
        // cupboard's GameObject.
        m.m_ComputerPanel = pc;

        var cupboard = Add<Panel4_CupBoard>(m, "Panel4_CupBoard", false);
        cupboard.m_MEBone = ME4_Bone();
        Bind(cupboard).m_Mission = m;
        m.m_CupBoardGo = cupboard.gameObject;

        var table = Bind(Add<Panel4_Table>(m, "Panel4_Table", false));
        table.m_Mission = m;
        Faded(table.m_TableImage, table.m_KnifeImage);

        Bind(m);
        m.m_ComputerImage.color = Color.clear;
        Faded(m.m_DoorImage, m.m_XrayToyImage);
        m.m_ChatDatas = new[] { Chat(new[] { "M4_1" }, (0, "M4_2"), (0, "M4_3")) };
        // Three waits, one for each tip sprite loaded next.
        m.m_AdNeedTime = new[] { 60, 120, 180 };
        m.m_TipSprites = Sprs("M4Tip", 3);
        return m.gameObject;
    }

    public static GameObject ME4_Computer()
    {
        var v = Root<ME4_Computer>();
        (v.m_InputField, v.m_InputText) = LoginInput(v);
        return v.gameObject;
    }

    /// <summary>
    /// The input field of a login view (ME4_Computer, ME8_ComputerLogin) with its black text,
    /// its change wired to the view's RestoneColor.
    /// </summary>
    static (InputField, Text) LoginInput(MonoBehaviour view)
    {
        // Both login views are built through here, so a change here reaches both of them at once.
        InputField field = Add<InputField>(view, "InputField");
        // The new Text becomes the field's textComponent, which InputField uses to show what is
        // typed. The same Text is returned as the second value.
        Text text = field.textComponent = Txt(field, "InputText");
        text.color = Color.black;
        field.onValueChanged.AddPersistentListener(view, "RestoneColor");
        // The tuple lets each caller fill both of its fields in one deconstructing assignment.
        return (field, text);
    }

    public static GameObject ME4_Bone() => Root<ME4_Bone>().gameObject;

    public static GameObject ME4_Door()
    {
        var v = Root<ME4_Door>();
        // Ten key triggers, ItemTrigger0 to ItemTrigger9, and four PassowrdText slots.
        v.m_ItemTriggers = Array(10, i => Img(v, "ItemTrigger" + i));
        v.m_PassowrdTexts = Array(4, i => Txt(v, "PassowrdText" + i));
        Faded(Bind(v).m_KeyImage);
        return v.gameObject;
    }

    public static GameObject ME4_XRay()
    {
        var v = Bind(Root<ME4_XRay>(), "m_ToyImage");
        Faded(v.m_ToyBrokenImage, v.m_KeyImage);
        return v.gameObject;
    }
}
