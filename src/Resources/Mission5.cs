// Mission 5 (the laboratory) and its views: beakers, door lock and the painted wall.
using UnityEngine;
using UnityEngine.UI;

public static partial class Prefabs
{
    public static GameObject Mission5()
    {
        var m = Root<Mission5>();
        // One sprite is loaded once and shared: the mission, the testtube panel and the bucket all
        // hold this same reference.
        Sprite tube = m.m_TesttubeSprite = Spr("Testtube");
        m.m_MEDoorGo = ME5_Door();
        m.m_MEPaintGo = ME5_Paint();
        m.m_MEBeakerGos = new[] { ME5_Beaker(BeakerColor.Red), ME5_Beaker(BeakerColor.Blue), ME5_Beaker(BeakerColor.Green) };
        Bind(m);
        m.m_DoorImage.color = m.m_TableImage.color = m.m_Testube3Image.color = Color.clear;
        m.m_TipSprites = Sprs("M5_Tip", 3);
        m.m_AdNeedTime = new[] { 60, 120, 180 };
        m.m_ChatDatas = new[] { Chat(new[] { "M5_1" }, (0, "M5_2"), (0, "M5_3")) };

        var t = Add<Panel5_Testtube>(m, "Panel5_Testtube");
        // The image sits on the panel's own GameObject rather than on a child.
        t.m_TesttubeImage = t.gameObject.AddComponent<Image>();
        t.m_TesttubeSprite = tube;
        t.m_Mission = m;
        var b = Add<Panel5_Bucket>(m, "Panel5_Bucket");
        b.m_Sprite = tube;
        b.m_Mission = m;
        var c = Bind(Add<Panel5_Centrifuge>(m, "Panel5_Centrifuge"));
        // The trigger for taking the tube starts out of UI raycasts, so it ignores taps.
        c.m_GetTesttubeTrigger.raycastTarget = false;
        c.m_StartBtnImage.color = Color.clear;
        c.m_TesttubeImages = Array(3, i => Img(c, "TesttubeImage" + i));
        c.m_TesttubeColorSprites = new[] { Spr("Red"), Spr("Yellow"), Spr("Purple") };
        c.m_Mission = m;
        return m.gameObject;
    }

    // Named after its colour: UIRoot keeps views by name.
    public static GameObject ME5_Beaker(BeakerColor color)
    {
        // Concatenating an enum gives its member name, so BeakerColor.Blue yields the name
        // ME5_BeakerBlue.
        var v = Root<ME5_Beaker>("ME5_Beaker" + color);
        v.m_BeakerColor = color;
        // Split() with no argument breaks the string on whitespace into seven names, so index 0
        // loads Red and index 6 loads Black. A count above 7 would index past the array and throw.
        v.m_TesttubeSprites = Array(7, i => Spr("Red Blue Green Purple Yellow Navy Black".Split()[i]));
        return v.gameObject;
    }

    public static GameObject ME5_Door()
    {
        var v = Bind(Root<ME5_Door>());
        v.m_ButtonTrigers = Array(10, i => Img(v, "Button" + i));
        return v.gameObject;
    }

    public static GameObject ME5_Paint()
    {
        var v = Root<ME5_Paint>();
        v.m_PaintImages = Array(3, i => Img(v, "PaintImage" + i));
        foreach (Image i in v.m_PaintImages) i.color = Color.clear;
        return v.gameObject;
    }
}
