// The Mission8 prefab (Prefabs/Missions/Mission8) with its computer, cupboard and door panels, and
// its view prefabs ME8_Box, ME8_CompletePic, ME8_ComputerLogin and ME8_Cloths.
using UnityEngine;
using UnityEngine.UI;

public static partial class Prefabs
{
    public static GameObject Mission8()
    {
        var m = Root<Mission8>();
        m.m_MEBoxGo = ME8_Box();
        Bind(m);
        Faded(m.m_BoxOpenImage, m.m_MatchesImage, m.m_ScrewImage, m.m_ComputerImage, m.m_BloodWindowImage);
        m.m_ChatDatas = new[] { Chat(new[] { "M8_1" }, (0, "M8_2"), (0, "M8_3")) };
        m.m_AdNeedTime = new[] { 60, 120, 180 };
        m.m_TipSprites = Sprs("Mission8Tip", 3);

        var pc = Add<Panel8_Computer>(m, "Panel8_Computer", false);
        pc.m_ComputerSprites = Sprs("Computer", 2);
        pc.m_MEComputerLoginGo = ME8_ComputerLogin();
        Bind(pc).m_Mission = m;
        Faded(pc.m_ScreenImage, pc.m_MatchesImage, pc.m_ScrewImage);
        // The screw picture ignores taps, because raycastTarget off keeps it out of UI raycasts.
        pc.m_ScrewImage.raycastTarget = false;

        // The chained assignment stores the cupboard panel on the mission and also keeps it in pb
        // for the lines below.
        var pb = m.m_PanelCupBoard = Add<Panel8_CupBoard>(m, "Panel8_CupBoard", false);
        pb.m_DoorImages = Array(3, i => Img(pb, "DoorImage" + i));
        pb.m_ME8ClothsGo = ME8_Cloths();
        Bind(pb).m_Mission = m;
        // The three numbered door images and the separate m_DoorImage all start faded.
        Faded(pb.m_DoorImages);
        Faded(pb.m_DoorImage, pb.m_ClothImage);
        pb.m_DoorImage.raycastTarget = pb.m_ClothImage.raycastTarget = false;

        Bind(Add<Panel8_Door>(m, "Panel8_Door", false)).m_Mission = m;
        return m.gameObject;
    }

    // Thirteen cells in rows of four, showing the start layout of ME8_Box; the last cell is the empty one.
    public static GameObject ME8_Box()
    {
        var v = Root<ME8_Box>();
        // A shuffle of 0 to 11, with each value once: cell i shows Tile sprite start[i], so cell 0
        // shows sprite 5 and cell 4 shows sprite 0.
        int[] start = { 5, 10, 1, 3, 0, 9, 2, 6, 4, 8, 7, 11 };
        v.m_ItemSprites = Sprs("Tile", 12);
        v.m_BoxItemImages = Array(13, i => Img(v, "BoxItem" + i));
        // Only the first twelve cells get a sprite, and the loop bound 12 must not exceed the
        // length of start.
        for (int i = 0; i < 12; i++) v.m_BoxItemImages[i].sprite = v.m_ItemSprites[start[i]];
        // Color.clear hides the thirteenth cell whatever sprite it holds.
        v.m_BoxItemImages[12].color = Color.clear;
        v.m_CloseImage = Img(v, "CloseImage");
        v.m_ResetTrigger = Img(v, "ResetTrigger");
        v.m_KeyImage = Img(v, "KeyImage");
        // The key takes no taps at first.
        v.m_KeyImage.raycastTarget = false;
        v.m_KeySprite = Spr("Key");
        v.m_MECompletePicGo = ME8_CompletePic();
        return v.gameObject;
    }

    public static GameObject ME8_CompletePic() => Root<ME8_CompletePic>().gameObject;

    public static GameObject ME8_ComputerLogin()
    {
        var v = Root<ME8_ComputerLogin>();
        (v.m_InputField, v.m_InputText) = LoginInput(v);
        return v.gameObject;
    }

    public static GameObject ME8_Cloths() => Bind(Root<ME8_Cloths>()).gameObject;
}
