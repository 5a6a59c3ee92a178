/*
 * Implements a keypad that accepts input only after the player uses a Card from the bag.
 * Btn_FlashCard consumes the card, clears the entry and unlocks the keys. Each key appends its
 * digit to m_myKye and the display. An exact match disables the keys, animates a check mark and
 * then opens the flower panel's mission door and closes the window.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ME2_SwingPassword : MissionExtendsBase
{
    public Image[] m_PasswordItems;
    public Image m_CardImage;
    public Image m_LightImage;
    public Text m_Text;
    private bool m_isFlashCard;
    private string m_correctKeys = "35687";
    private string m_myKye = string.Empty;

    public void Btn_SetNum(string index)
    {
        if (!m_isFlashCard)
            return;

        // Entry has no length cap; once it is longer than the answer, it can match again only
        // after Back or Clear.
        m_myKye += index;
        m_Text.text = m_myKye;

        if (m_myKye.Equals(m_correctKeys))
        {
            for (int i = 0; i < m_PasswordItems.Length; i++)
            {
                m_PasswordItems[i].raycastTarget = false;
            }

            m_Text.DOText("√", 0.5f, true, ScrambleMode.All, null).OnComplete(()=> 
            {
                ((Panel2_Flower)m_Object).m_Mission.OpenDoor();
                UIRoot.Instance.Btn_MissionExtendsClose();
            });
        }
    }

    public void Btn_Back()
    {
        if (m_myKye.Length >= 1)
        {
            m_myKye = m_myKye.Remove(m_myKye.Length - 1);
            m_Text.text = m_myKye;
        }
    }

    public void Btn_Clear()
    {
        m_Text.text = m_myKye = string.Empty;
    }

    public void Btn_FlashCard()
    {
        Window_Bag bag = WindowManager.Instance.GetWindow<Window_Bag>(WindowName.Window_Bag);

        // Nothing happens without an open bag and a selected item, and an item other than Card is
        // ignored without being used.
        if (bag == null || bag.m_SelectedItem == null)
            return;

        if (!bag.m_SelectedItem.m_Info.m_ItemName.Equals("Card"))
            return;

        bag.UseItem();
        m_Text.text = m_myKye = string.Empty;
        m_isFlashCard = true;
        m_CardImage.DOFade(1, 0.25f).SetLoops(2, LoopType.Yoyo);
        m_LightImage.color = Color.green;
    }
}
