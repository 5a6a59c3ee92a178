/*
 * The table holds a box that opens only when Key2 is selected, which reveals the little box, plus
 * a tip. Picking up the little box adds it as a MissionExtension item, and ME10_LittleBox removes
 * that item when its key is taken.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Panel10_Table : MonoBehaviour
{
    public Image m_BoxOpenImage;
    public Image m_TipImage;
    public Image m_LittleBoxImage;
    public Sprite m_TipSprite;
    public Sprite m_TipSpriteBig;
    public Sprite m_LittleBoxSprite;
    public Mission10 m_Mission;

    public void Btn_OpenBox()
    {
        if (m_Mission.m_Bag.IsSelect("Key2"))
        {
            m_Mission.m_Bag.UseItem();
            m_BoxOpenImage.DOFade(1, 1);
            m_LittleBoxImage.DOFade(1, 1);
            // The box trigger is switched off and the little box becomes clickable, so Key2 is
            // spent only once.
            m_BoxOpenImage.raycastTarget = false;
            m_LittleBoxImage.raycastTarget = true;
        }
    }

    public void Btn_GetTip()
    {
        m_Mission.m_Bag.GetItem(new ItemInfo("Tip", m_TipSprite, ItemType.Tip, m_TipSpriteBig));
        m_TipImage.GetItem();
    }

    public void Btn_GetLittleBox()
    {
        m_Mission.m_Bag.GetItem(new ItemInfo("LittleBox", m_LittleBoxSprite, ItemType.MissionExtension, null));
        m_LittleBoxImage.GetItem();
    }
}
