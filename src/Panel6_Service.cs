/*
 * Runs Mission6's service area. The newspaper, tip and bench can be collected, and breaking the
 * glass takes two clicks with the Bench selected, counted by m_step. After two breaks, clicking
 * the glass opens the ME6_BigBox extension instead. Disabling the panel asks the mission to show
 * the man.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Panel6_Service : MonoBehaviour
{
    public Image m_NewsPaperImage;
    public Image m_GlassBrokenImage;
    public Image m_TipImage;
    public Image m_BenchImage;

    public GameObject m_MEBigBoxGo;
    public Sprite m_BenchSprite;
    public Sprite m_GlassBrokenSprites;
    public Sprite m_NewsPaperSprite;
    public Sprite m_NewsPaperBigSprite;
    public Sprite m_TipSprite;
    public Sprite m_TipBigSprite;
    public Mission6 m_Mission;
    int m_step;

    public void Btn_GetNewsPaper()
    {
        m_Mission.m_Bag.GetItem(new ItemInfo("NewsPaper", m_NewsPaperSprite, ItemType.Combi, m_NewsPaperBigSprite));
        m_NewsPaperImage.raycastTarget = false;
        m_Mission.GetNewsPaper();
        m_NewsPaperImage.DOFade(0, 1);
    }

    public void Btn_BrokenGlass()
    {
        // Checked before the item test, so once the glass is broken no item needs to be selected.
        if (m_step >= 2)
        {
            UIRoot.Instance.OpenMissionExtends<ME6_BigBox>(m_MEBigBoxGo, this);
            return;
        }

        if (m_Mission.m_Bag.m_SelectedItem == null || m_Mission.m_Bag.m_SelectedItem.m_Info.m_ItemName.Equals("Bench") == false)
            return;
        // Step 0 fades the crack in; step 1 swaps in the broken sprite and uses up the Bench. Each
        // step also shows the matching broken image in the main scene through BrokenGlass(m_step).
        if (m_step == 0)
        {
            m_GlassBrokenImage.DOFade(1, 0.1f);
        }
        else
        {
            m_GlassBrokenImage.sprite = m_GlassBrokenSprites;
            m_Mission.m_Bag.UseItem(true);
        }
        m_Mission.BrokenGlass(m_step);
        m_step++;
    }

    public void Btn_GetTip()
    {
        m_Mission.m_Bag.GetItem(new ItemInfo("Tip", m_TipSprite, ItemType.Tip, m_TipBigSprite));
        m_TipImage.DOFade(0, 1);
        m_TipImage.raycastTarget = false;
    }

    public void Btn_GetBench()
    {
        m_Mission.m_Bag.GetItem(new ItemInfo("Bench", m_BenchSprite, ItemType.Normal));
        m_BenchImage.DOFade(0, 1);
        m_BenchImage.raycastTarget = false;
    }

	void OnDisable()
	{
		// ShowMan itself does nothing once the door is open.
		m_Mission.ShowMan();
	}
}
