/*
 * The lower door panel takes the Paper from the bag and later yields the key. Placing the paper
 * sets m_IsSetPaper, which Panel1_DoorUp requires before the card trick. That trick calls ShowKey
 * and sets its own flag, and only then does clicking the paper add the Key and fade it out.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Panel1_DoorDown : MonoBehaviour
{
    public Image m_TriggerImage;
    public Image m_PaperImage;
    public Image m_keyImage;
    public Sprite m_KeySprite;
    public Mission1 m_Mission;

    public bool m_IsSetPaper { get; private set; }

    public void ShowKey()
    {
        // Full white, with alpha 1, makes the key show at once before it is later faded out.
        m_keyImage.color = Color.white;
    }

    public void Btn_TriggerClick()
    {
        Window_Bag bag = WindowManager.Instance.GetWindow<Window_Bag>(WindowName.Window_Bag);

        if (bag == null)
            return;

        if (bag.m_SelectedItem == null)
            return;

        if (!bag.m_SelectedItem.m_Info.m_ItemName.Equals("Paper"))
            return;

        bag.UseItem();
        m_IsSetPaper = true;
        m_PaperImage.DOFade(1, 1);
        m_TriggerImage.raycastTarget = false;
        m_PaperImage.raycastTarget = true;
    }

    public void Btn_PaperClick()
    {
        if (m_Mission.m_panelDoorUp.m_IsFlashCard)
        {
            Window_Bag bag = WindowManager.Instance.GetWindow<Window_Bag>(WindowName.Window_Bag);

            if (bag == null)
                return;

            m_keyImage.DOFade(0, 1);
            m_PaperImage.raycastTarget = false;
            bag.GetItem(new ItemInfo("Key", m_KeySprite, ItemType.Normal, null));
        }
    }
}
