/*
 * Represents one slot in the inventory window. Init links it to its owning Window_Bag, Refresh
 * fills it with an item's icon, and Clear empties it. Select and UnSelect tint its background. A
 * click plays the button sound and, only when the slot holds an item, passes the slot to the bag's
 * SelectItem.
 */
using UnityEngine;
using UnityEngine.UI;

public class BagItem : MonoBehaviour
{
    public Image m_Icon;

    public Image m_Bg;

    public ItemInfo m_Info { get; private set; }

    public Window_Bag m_Bag { get; private set; }

    public void Init(Window_Bag bag)
    {
        m_Bag = bag;
    }

    public void Refresh(ItemInfo info)
    {
        m_Info = info;

        m_Icon.sprite = info.m_Sprite;

        m_Icon.gameObject.SetActive(true);
    }

    public void Clear()
    {
        // An empty slot keeps m_Info null, and Btn_ItemClick checks for that.
        m_Info = null;

        m_Icon.gameObject.SetActive(false);

        // Resets the tint so an emptied slot does not stay marked as selected.
        UnSelect();
    }

    public void UnSelect()
    {
        m_Bg.color = Color.white;
    }

    public void Select()
    {
        m_Bg.color = Color.grey;
    }

    public void Btn_ItemClick()
    {
        SoundManager.Instance.PlayButtonEffect();

        if (m_Info == null)
            return;

        m_Bag.SelectItem(this);
    }
}
