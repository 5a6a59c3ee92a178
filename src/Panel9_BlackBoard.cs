/*
 * Handles the blackboard in mission 9. With Paper selected, a click uses it, fades in the pinned
 * paper, and has Mission9 show its board paper image.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Panel9_BlackBoard : MonoBehaviour
{
    public Image m_PaperImage;

    public Mission9 m_Mission;

    public void Btn_SetPaper()
    {
        if(m_Mission.m_Bag.IsSelect("Paper"))
        {
            m_Mission.m_Bag.UseItem();

            m_PaperImage.DOFade(1, 1);

            m_Mission.SetPaper();
        }
    }
}
