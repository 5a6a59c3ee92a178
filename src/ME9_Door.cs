/*
 * Runs the card-reader panel for Mission9. When Card is the selected bag item, a click uses it and
 * sets the mission's m_IsFlashCard. It then flashes the card image, scrambles the text from
 * LOADING to OK, and closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ME9_Door : MissionExtendsBase
{
    public Image m_CardImage;

    public Text m_Text;

    Mission9 m_mission;

    public override void Init(Object o)
    {
        m_mission = (Mission9)o;
    }

    public override void Close()
    {
        base.Close();

        // DOKill drops the card fade chain together with its pending callbacks. DOComplete
        // finishes the text tween without firing its callback.
        m_CardImage.DOKill();
        m_Text.DOComplete();
    }

    public void Btn_FlashCard()
    {
        if(m_mission.m_Bag.IsSelect("Card"))
        {
            m_mission.m_Bag.UseItem();

            m_mission.m_IsFlashCard = true;

            m_CardImage.DOFade(1, 0.5f).OnComplete(()=> 
            {
                m_CardImage.DOFade(0, 0.5f).OnComplete(()=> 
                {
                    m_Text.text = "LOADING";

                    m_Text.DOText("OK", 0.5f, true, ScrambleMode.All).OnComplete(()=> 
                    {
                        UIRoot.Instance.Btn_MissionExtendsClose();
                    });
                });
            });
        }
    }
}
