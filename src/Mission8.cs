/*
 * Holds Mission8's scene images and the hooks its panels and box puzzle call to change them, such
 * as showing the open box, revealing the matches and screw, or tinting the computer. Btn_OpenBox
 * opens the ME8_Box puzzle with this mission as its context, and ME8_Box's Init casts that back to
 * Mission8.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class Mission8 : MissionBase
{
    public Image m_BoxOpenImage;
    public Image m_NewspaperImage;
    public Image m_MatchesImage;
    public Image m_ScrewImage;
    public Image m_ComputerImage;
    public Image m_BloodWindowImage;
    public Sprite m_NewspaperSprite;
    public Sprite m_NewspaperBigSprite;
    public GameObject m_MEBoxGo;

    public Panel8_CupBoard m_PanelCupBoard;

    public void ShowBloodWindow()
    {
        m_BloodWindowImage.DOFade(1, 0.1f).SetDelay(0.1f).SetEase(Ease.Linear);
    }

    public void OpenBox()
    {
        // Called by ME8_Box on the move that solves it.
        m_BoxOpenImage.color = Color.white;
    }

    public void OpenDoor()
    {
        m_PanelCupBoard.DisableDoor();
    }

    public void OpenComputer(Color color)
    {
        m_ComputerImage.color = color;
    }

    public void OpenMatches()
    {
        // The screw and matches appear together; GetScrew later clears only the screw.
        m_ScrewImage.color = m_MatchesImage.color = Color.white;
    }

    public void GetScrew()
    {
        m_ScrewImage.color = Color.clear;
    }

    public void Btn_GetNewspaper()
    {
        m_NewspaperImage.GetItem();
        m_Bag.GetItem(new ItemInfo("Newspaper", m_NewspaperSprite, ItemType.Tip, m_NewspaperBigSprite));
    }

    public void Btn_OpenBox()
    {
        UIRoot.Instance.OpenMissionExtends<ME8_Box>(m_MEBoxGo, this);
    }

}
