/*
 * Runs a box puzzle opened from Mission7: each button tap raises a per-item counter, and once the
 * counters spell the target sequence every cover image hides and the key appears. Taking the key
 * puts it in the mission's bag. When the key animation ends, the Box item is removed from the bag
 * and the extension closes. OnEnable zeroes the counters, so each opening starts fresh.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ME7_Box : MissionExtendsBase
{
    public Image m_KeyImage;
    public Image[] m_CloseImages;
    public Sprite m_KeySprite;

    Mission7 m_mission;
    int[] m_clickCount = new int[4];

    /// <summary>
    /// Compared with the counters joined as digits; for example, counts 4, 4, 3, 2 give "4432".
    /// </summary>
    string m_correctCount = "4432";
    public override void Init(UnityEngine.Object o)
    {
        m_mission = (Mission7)o;
    }

    public override void Close()
    {
        base.Close();
        m_mission.m_Bag.MEClose();
        m_KeyImage.DOComplete(false);
    }

    public void OnEnable()
    {
        for (int i = 0; i < m_clickCount.Length; i++)
        {
            m_clickCount[i] = 0;
        }
    }

    public void Btn_ItemClick(int index)
    {
        // Cover images are offset by one from the counter index, so button 0 fades
        // m_CloseImages[1].
        m_CloseImages[index + 1].ClickItemFade();
        m_clickCount[index]++;
        string current = string.Empty;
        for (int i = 0; i < m_clickCount.Length; i++)
        {
            current += m_clickCount[i].ToString();
        }
        if (current == m_correctCount)
        {
            for (int i = 0; i < m_CloseImages.Length; i++)
            {
                m_CloseImages[i].HideItem();
            }
            m_KeyImage.ShowItem();
        }
    }

    public void Btn_GetKey()
    {
        m_mission.m_Bag.GetItem(new ItemInfo("Key", m_KeySprite, ItemType.Normal));
        m_KeyImage.GetItem(() =>
        {
            BagItem box;
            if (m_mission.m_Bag.HasItem("Box", out box))
            {
                m_mission.m_Bag.DeleteItem(box);
            }
            UIRoot.Instance.Btn_MissionExtendsClose();
        });
    }

}
