/*
 * Handles the table view in mission 9. Taking the key or the box fades its image, stops further
 * clicks on its trigger, and adds the item to the bag. The box is added as a MissionExtension
 * item, and Mission9.GetBox clears the scene's box image.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Panel9_Table : MonoBehaviour
{
    public Image m_BoxImage;

    public Image m_BoxTrigger;

    public Image m_KeyImage;

    public Image m_KeyTrigger;

    public Sprite m_KeySprite;

    public Sprite m_BoxSprite;

    public Mission9 m_Mission;

    public void Btn_GetKey()
    {
        m_KeyImage.DOFade(0, 1);

        m_KeyTrigger.raycastTarget = false;

        m_Mission.m_Bag.GetItem(new ItemInfo("Key", m_KeySprite));
    }

    public void Btn_GetBox()
    {
        m_BoxImage.DOFade(0, 1);

        m_BoxTrigger.raycastTarget = false;

        m_Mission.m_Bag.GetItem(new ItemInfo("Box", m_BoxSprite, ItemType.MissionExtension));

        m_Mission.GetBox();
    }
}
