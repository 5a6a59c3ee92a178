// The window prefabs (Prefabs/Windows/...): start menu, bag, dialogue and hints.
using UnityEngine;
using UnityEngine.UI;

public static partial class Prefabs
{
    public static GameObject Window_Start()
    {
        var w = Root<Window_Start>();
        w.m_RemoveADGo = Go(w, "RemoveADGo");
        // The remove and price texts are children of the RemoveAD object, which is made first so
        // it can be their parent.
        w.m_RemoveText = Txt(w.m_RemoveADGo, "RemoveText");
        w.m_PriceText = Txt(w.m_RemoveADGo, "PriceText");
        w.m_RestoreGo = Go(w, "RestoreGo");
        w.m_RestoreText = Txt(w.m_RestoreGo, "RestoreText");
        w.m_MissionImage = Img(w, "MissionImage");
        w.m_LockGo = Go(w.m_MissionImage, "LockGo");
        w.m_SoundButtonImage = Img(w, "SoundButtonImage");
        // A Button on the sound image's own object makes the image clickable.
        w.m_SoundButtonImage.gameObject.AddComponent<Button>();
        w.m_MissionSprites = Sprs("Mission", 10);
        w.m_SoundSprites = Sprs("Sound", 4);
        return w.gameObject;
    }

    public static GameObject Window_Bag()
    {
        var w = Root<Window_Bag>();
        w.m_BigGo = Go(w, "BigGo", false);
        w.m_BigIcon = Img(w.m_BigGo, "BigIcon");
        w.m_ScroolRect = Add<ScrollRect>(w, "ScrollRect");
        // Items stack through the VerticalLayoutGroup added next, with 110 units between them.
        w.m_VerticalTrans = Add<RectTransform>(w.m_ScroolRect, "VerticalTrans");
        w.m_VerticalTrans.gameObject.AddComponent<VerticalLayoutGroup>().spacing = 110;
        // The bag item is a root of its own, not a child of the window, and it is kept in
        // m_BagItemPrefab as a separate object.
        var item = Bind(Root<BagItem>());
        // Its background is an Image on the item's own GameObject.
        item.m_Bg = item.gameObject.AddComponent<Image>();
        item.m_Icon.gameObject.SetActive(false);
        w.m_BagItemPrefab = item.gameObject;
        return w.gameObject;
    }

    public static GameObject Window_Chat()
    {
        var w = Bind(Root<Window_Chat>());
        w.m_ChacaterImages = Array(2, i => Img(w, "ChacaterImage" + i));
        w.m_ChacaterNames = Array(2, i => Txt(Add<Image>(w, "NameBg" + i).transform, "ChacaterName" + i));
        // Each name text's parent is its NameBg image, so this sets that background's sizeDelta to
        // 0 by 60.
        foreach (Text name in w.m_ChacaterNames) name.rectTransform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 60);
        // The selection backgrounds hang under m_SelectionGo, which is hidden only after both of
        // them are made.
        w.m_SelectionTexts = Array(2, i => Txt(Add<Image>(w.m_SelectionGo, "SelectionBg" + i).transform, "SelectionText" + i));
        // These are the RectTransforms of the SelectionBg images, reached as the parents of the
        // texts made just above.
        w.m_SelectionBgTrans = Array(2, i => w.m_SelectionTexts[i].transform.parent.GetComponent<RectTransform>());
        w.m_SelectionGo.SetActive(false);
        return w.gameObject;
    }

    public static GameObject Window_Tips()
    {
        var w = Root<Window_Tips>();
        w.m_SelectionPanel = Go(w, "SelectionPanel", false);
        w.m_LeftTimeText = Txt(w.m_SelectionPanel, "LeftTimeText");
        w.m_HelpBtnsTrans = Add<RectTransform>(w.m_SelectionPanel, "HelpBtnsTrans");
        // The buy button is a LayoutElement under the help button row, and the full-tip text is
        // its child.
        w.m_BuyBtnLayout = Add<LayoutElement>(w.m_HelpBtnsTrans, "BuyBtn");
        w.m_FullTipText = Txt(w.m_BuyBtnLayout.transform, "FullTipText");
        w.m_ShowTipPanel = Go(w, "ShowTipPanel", false);
        w.m_TipContentTrans = Add<RectTransform>(w.m_ShowTipPanel, "TipContentTrans");
        w.m_PreBtnGo = Go(w.m_ShowTipPanel, "PreBtnGo");
        w.m_NextBtnGo = Go(w.m_ShowTipPanel, "NextBtnGo");
        w.m_BuyTipPanel = Go(w, "BuyTipPanel", false);
        w.m_BuyTipText = Array(3, i => Txt(w.m_BuyTipPanel, "BuyTipText" + i));
        w.m_BuyTipPrice = Array(3, i => Txt(w.m_BuyTipPanel, "BuyTipPrice" + i));
        // The tip template is a root Image with an AspectRatioFitter on its object.
        var tip = Root<Image>("Tip");
        tip.gameObject.AddComponent<AspectRatioFitter>();
        w.m_TipPrefab = tip.gameObject;
        var btn = Root<FreeBtnItem>("FreeTipBtn");
        btn.m_Button = btn.gameObject.AddComponent<Button>();
        btn.m_Text = Txt(btn, "Text");
        btn.m_TextTrans = btn.m_Text.rectTransform;
        // Bind runs after the button, the text and its RectTransform are set, and the bound item
        // becomes the free tip button template.
        w.m_FreeTipBtnPrefab = Bind(btn).gameObject;
        return w.gameObject;
    }
}
