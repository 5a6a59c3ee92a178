/*
 * Toggles Mission7's cupboard doors so that only one stays open: opening a door first closes the
 * previous one, and disabling the panel closes whichever is still open. Doors 3 and 5 go through
 * Btn_OpenBox and Btn_OpenLetter. These also show the box or letter while that door is open and
 * the item has not been taken. A taken item goes into the bag and stays hidden afterwards.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Panel7_CupBoard : MonoBehaviour
{

    public Image[] m_CupBoardImages;
    public Image m_BoxImage;
    public Image m_LetterImage;
    public Image m_BoxTrigger;
    public Image m_LetterTrigger;

    public Sprite m_BoxSprite;
    public Sprite m_LetterSprite;
    public Sprite m_LetterBigSprite;

    public Mission7 m_Mission;

    bool m_isGetBox;
    bool m_isGetLetter;
    /// <summary>
    /// Open state for each door index; indices 0 to 14 are accepted.
    /// </summary>
    bool[] m_IsCupBoardOpen = new bool[15];
    /// <summary>
    /// Index of the door currently open, or -1 when none is.
    /// </summary>
    int m_lastSelect = -1;

    void OnDisable()
    {
        if (m_lastSelect != -1)
        {
            // Closes door 3 or 5 through the same method that opened it, so the box or letter
            // hides along with the door.
            if (m_lastSelect == 3)
            {
                Btn_OpenBox(3);
            }
            else if (m_lastSelect == 5)
            {
                Btn_OpenLetter(5);
            }
            else
            {
                Btn_OpenCupBoard(m_lastSelect);
            }
            m_lastSelect = -1;
        }
    }

    public void Btn_OpenCupBoard(int index)
    {
        if (m_lastSelect == index)
        {
            m_lastSelect = -1;
        }
        else
        {
            if (m_lastSelect != -1)
            {
                // Recursive close of the previous door: in that call m_lastSelect equals the
                // index, so it resets to -1 and only toggles that door shut. For example, with
                // door 2 open, tapping door 7 closes door 2 and then opens door 7.
                if (m_lastSelect == 3)
                {
                    Btn_OpenBox(m_lastSelect);
                }
                else if (m_lastSelect == 5)
                {
                    Btn_OpenLetter(m_lastSelect);
                }
                else
                {
                    Btn_OpenCupBoard(m_lastSelect);
                }
            }
            m_lastSelect = index;
        }
        // Fades to 0 when the door was open and to 1 when it was closed. The loop starts at 1 to
        // skip the first Image found, the door's own.
        int alpha = m_IsCupBoardOpen[index] ? 0 : 1;
        m_IsCupBoardOpen[index] = !m_IsCupBoardOpen[index];

        Image[] images = m_CupBoardImages[index].GetComponentsInChildren<Image>();
        for (int i = 1; i < images.Length; i++)
        {
            images[i].DOComplete();
            images[i].DOFade(alpha, 0.2f);
        }
    }

    public void Btn_OpenBox(int index)
    {
        Btn_OpenCupBoard(index);
        m_BoxImage.DOComplete();
        // Read after the toggle, so it reflects whether the door is now open.
        bool show = !m_isGetBox && m_IsCupBoardOpen[index] == true;
        m_BoxTrigger.raycastTarget = show;
        if (show == true)
            m_BoxImage.DOFade(1, 1);
        else
            m_BoxImage.DOFade(0, 0.05f);
    }

    public void Btn_OpenLetter(int index)
    {
        Btn_OpenCupBoard(index);
        m_LetterImage.DOComplete();
        bool show = !m_isGetLetter && m_IsCupBoardOpen[index] == true;
        m_LetterTrigger.raycastTarget = show;
        if (show == true)
            m_LetterImage.DOFade(1, 1);
        else
            m_LetterImage.DOFade(0, 0.05f);
    }

    public void Btn_GetBox()
    {
        m_Mission.m_Bag.GetItem(new ItemInfo("Box", m_BoxSprite, ItemType.MissionExtension));
        m_BoxImage.DOFade(0, 1);
        m_BoxTrigger.raycastTarget = false;
        m_isGetBox = true;
    }

    public void Btn_GetLetter()
    {
        m_Mission.m_Bag.GetItem(new ItemInfo("Letter", m_LetterSprite, ItemType.Combi,m_LetterBigSprite));
        m_LetterImage.DOFade(0, 1);
        m_LetterTrigger.raycastTarget = false;
        m_isGetLetter = true;
    }
}
