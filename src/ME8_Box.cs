/*
 * Runs Mission8's sliding-tile box. Thirteen slots hold tile numbers, with 12 marking the gap, and
 * tapping a tile beside the gap moves it there. Rows are four slots wide, and slot 12 is folded
 * into the third row by clamping. After each move the layout is checked; when every slot holds its
 * own index, the mission's box opens, the tiles are collected and the key becomes clickable. Init
 * must run first to cache each tile's RectTransform.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ME8_Box : MissionExtendsBase
{
    public Image m_OpenImage;
    public Image m_KeyImage;
    public Image m_CloseImage;

    public Image m_ResetTrigger;
    public Image[] m_BoxItemImages;
    public Sprite[] m_ItemSprites;
    public Sprite m_KeySprite;
    public GameObject m_MECompletePicGo;

    RectTransform[] m_BoxItemtrans;
    Mission8 m_mission;

    /// <summary>
    /// Entry i is the tile shown in slot i, and 12 is the gap; the puzzle is solved when m_myKey[i]
    /// == i for every slot.
    /// </summary>
    int[] m_myKey = new int[13] { 5, 10, 1, 3, 0, 9, 2, 6, 4, 8, 7, 11, 12 };

    public override void Init(UnityEngine.Object o)
    {
        m_mission = (Mission8)o;

        m_BoxItemtrans = new RectTransform[m_BoxItemImages.Length];
        for (int i = 0; i < m_BoxItemImages.Length; i++)
        {
            m_BoxItemtrans[i] = m_BoxItemImages[i].rectTransform;
        }
    }

    public void Btn_Reset()
    {
        m_myKey = new int[13] { 5, 10, 1, 3, 0, 9, 2, 6, 4, 8, 7, 11, 12 };
        // Stops before the last image, which is set clear below as the gap.
        for (int i = 0; i < m_BoxItemImages.Length - 1; i++)
        {
            m_BoxItemtrans[i].DOComplete();
            m_BoxItemImages[i].sprite = m_ItemSprites[m_myKey[i]];
            m_BoxItemImages[i].color = Color.white;
        }
        m_BoxItemImages[m_BoxItemImages.Length - 1].color = Color.clear;
        m_BoxItemtrans[m_BoxItemImages.Length - 1].DOComplete();
    }

    public void Btn_GetKey()
    {
        m_mission.m_Bag.GetItem(new ItemInfo("Key", m_KeySprite, ItemType.Normal));
        m_KeyImage.GetItem();
    }


    public void Btn_OpenCompletePic()
    {
        UIRoot.Instance.OpenMissionExtends<ME8_CompletePic>(m_MECompletePicGo, this);
    }

    public void Btn_ItemClick(int target)
    {
        // Tapping the gap itself does nothing.
        if (m_myKey[target] == 12)
            return;
        // Tries left, right, up, then down. CanMove performs the move itself, so the first
        // neighbour holding the gap wins and the empty branches only stop further checks.
        if (CanMove(target, (target - 1), true))
        {
        }
        else if (CanMove(target, (target + 1), true))
        {
        }
        else if (CanMove(target, (target - 4)))
        {
        }
        else if (CanMove(target, (target + 4)))
        {
        }
        else
        {
        }
    }

    bool CanMove(int region, int target, bool IsH = false)
    {
        // Rejects targets outside the 13 slots and any target that does not hold the gap.
        if (target < 0 || target > 12)
            return false;
        if (m_myKey[target] != 12)
            return false;
        // Row numbers, with slot 12 clamped into row 2. For example, region 3 and target 4 give
        // rows 0 and 1, so a horizontal move across a row edge is refused; region 8 and target 12
        // are both row 2, so the vertical check refuses that move.
        int sign_region = Mathf.Clamp(region / 4, 0, 2);
        int sign_target = Mathf.Clamp(target / 4, 0, 2);
        if (IsH)
        {
            if (sign_region == sign_target)
            {
                Move(region, target);
                return true;
            }
        }
        else
        {
            if (sign_region != sign_target)
            {
                Move(region, target);
                return true;
            }
        }
        return false;
    }

    void Move(int region, int target)
    {
        // Finishes running slides so anchoredPosition gives resting spots rather than mid-slide
        // values.
        m_BoxItemtrans[region].DOComplete();
        m_BoxItemtrans[target].DOComplete();
        m_myKey[target] = m_myKey[region];
        m_myKey[region] = 12;
        // The two images slide past each other, then snap back on completion and swap sprite and
        // colour instead, so each image stays tied to its slot index.
        Vector2 regionPos = m_BoxItemtrans[region].anchoredPosition;
        Vector2 targetPos = m_BoxItemtrans[target].anchoredPosition;
        m_BoxItemtrans[region].DOAnchorPos(targetPos, 0.1f);
        Tweener t = m_BoxItemtrans[target].DOAnchorPos(regionPos, 0.1f);
        bool success = false;
        // Stops at the first slot whose tile is out of place, leaving success false.
        for (int index = 0; index < 13; index++)
        {
            if (!(success = m_myKey[index] == index))
                break;
        }
        if (!success)
        {
            t.OnComplete(() =>
            {
                m_BoxItemImages[region].color = Color.clear;
                m_BoxItemImages[target].sprite = m_BoxItemImages[region].sprite;
                m_BoxItemImages[target].color = Color.white;
                m_BoxItemtrans[region].anchoredPosition = regionPos;
                m_BoxItemtrans[target].anchoredPosition = targetPos;
            });
        }
        else
        {
            m_mission.OpenBox();
            m_ResetTrigger.raycastTarget = false;
            for (int i = 0; i < m_BoxItemImages.Length; i++)
            {
                m_BoxItemImages[i].GetItem();
            }
            m_CloseImage.DOFade(0, 1);

            // The key only takes clicks after the last slide ends.
            t.OnComplete(() =>
                {
                    m_KeyImage.raycastTarget = true;
                });
        }
    }
}
