/*
 * Holds two one-time pickups: the Coin used by Panel10_Matches and the Key2 that Panel10_Table
 * needs to open its box. Each click hides its image and disables its trigger so that the item is
 * added once.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Panel10_Plate : MonoBehaviour
{
    public Image m_KeyTrigger;
    public Image m_KeyImage;
    public Image m_CoinTrigger;
    public Image m_CoinImage;
    public Sprite m_KeySprite;
    public Sprite m_CoinSprite;
    public Mission10 m_Mission;

    public void Btn_GetCoin()
    {
        m_CoinImage.DOFade(0, 1);
        m_CoinTrigger.raycastTarget = false;
        m_Mission.m_Bag.GetItem(new ItemInfo("Coin", m_CoinSprite, ItemType.Normal, null));
    }

    public void Btn_GetKey()
    {
        m_KeyImage.DOFade(0, 1);
        m_KeyTrigger.raycastTarget = false;
        m_Mission.m_Bag.GetItem(new ItemInfo("Key2", m_KeySprite, ItemType.Normal, null));
    }
}
