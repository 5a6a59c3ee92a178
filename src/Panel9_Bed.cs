/*
 * Handles the bed view in mission 9. Taking the paper adds a Paper item to the bag, fades the
 * paper image out, and has Mission9 clear its own paper image.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Panel9_Bed : MonoBehaviour
{
    public Image m_PaperImage;

    public Sprite m_PaperSprite;

    public  Mission9 m_Mission;

    public void Btn_GetPaper()
    {
        m_Mission.m_Bag.GetItem(new ItemInfo("Paper", m_PaperSprite));

        m_PaperImage.GetItem();

        m_Mission.GetPaper();
    }
}
