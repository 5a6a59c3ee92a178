/*
 * Takes a paper tip from Mission8's clothes view: it goes into the bag with small and large
 * sprites, its image fades out and its trigger stops taking clicks.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ME8_Cloths : MissionExtendsBase
{

    public Image m_PaperImage;
    public Image m_PaperTrigger;
    public Sprite m_PaperSprite;
    public Sprite m_PaperSpriteBig;
    Mission8 m_mission;
    public override void Init(UnityEngine.Object o)
    {
        m_mission = (Mission8)o;
    }

    public void Btn_GetPaper()
    {
        m_mission.m_Bag.GetItem(new ItemInfo("Paper", m_PaperSprite, ItemType.Tip, m_PaperSpriteBig));
        m_PaperImage.DOFade(0, 1);
        m_PaperTrigger.raycastTarget = false;
    }
}
