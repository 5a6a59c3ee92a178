/*
 * A coin slot turns a selected Coin into a Ticket: inserting the coin reveals the ticket and makes
 * it clickable, and taking it adds a Ticket tip with a large sprite to the bag.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Panel10_Matches : MonoBehaviour
{
    public Image m_CoinTrigger;
    public Image m_TicketTrigger;
    public Image m_TicketImage;
    public Sprite m_TicketSprite;
    public Sprite m_TicketSpriteBig;
    public Mission10 m_Mission;

    public void Btn_InsertCoin()
    {
        if (m_Mission.m_Bag.IsSelect("Coin"))
        {
            m_Mission.m_Bag.UseItem();
            m_TicketImage.DOFade(1, 1);
            m_TicketTrigger.raycastTarget = true;
        }
    }

    public void Btn_GetTicket()
    {
        m_Mission.m_Bag.GetItem(new ItemInfo("Ticket",m_TicketSprite,ItemType.Tip,m_TicketSpriteBig));
        // Stops a fade-in still running from the insert so that it cannot fight the fade-out.
        m_TicketImage.DOKill();
        m_TicketTrigger.raycastTarget = false;
        m_TicketImage.DOFade(0, 1);
    }
}
