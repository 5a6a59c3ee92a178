/*
 * Plain data for one inventory item: its name, normal and large sprites, and type. The implicit
 * conversion lets a CSInfo recipe be passed where an ItemInfo is expected, taking the recipe's new
 * name, sprites and type.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemInfo
{
    //道具名字
    public string m_ItemName;

    //道具正常界面显示图片
    public Sprite m_Sprite;

    //道具选中界面显示图片
    public Sprite m_BigSprite;

    //道具类型
    public ItemType m_ItemType;

    /// <summary>
    /// Leaves both sprites null.
    /// </summary>
    public ItemInfo(string name, ItemType type = ItemType.Normal)
    {
        m_ItemName = name;
        m_ItemType = type;
    }

    public ItemInfo(string name, Sprite sprite, ItemType type = ItemType.Normal, Sprite bigSprite = null)
    {
        m_ItemName = name;

        m_Sprite = sprite;

        m_ItemType = type;

        m_BigSprite = bigSprite;
    }

    public static implicit operator ItemInfo(CSInfo csinfo)
    {
        return new ItemInfo(csinfo.m_NewName, csinfo.m_Sprite, csinfo.m_ItemType, csinfo.m_BigSprite);
    }
}
