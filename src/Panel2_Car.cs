/*
 * The car offers a Card pickup and a two-step box: the first click opens the box and shows a pen,
 * and the second adds the Pen as a Combi item. m_Step counts the steps, and any further click does
 * nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Panel2_Car : MonoBehaviour
{
    public Image m_PenImage;
    public Image m_CardImage;
    public Image m_OpenImage;
    public Sprite m_CardSprite;
    public Sprite m_PenSprite;
    private int m_Step;

    public void Btn_GetCard()
    {
        Window_Bag bag = WindowManager.Instance.GetWindow<Window_Bag>(WindowName.Window_Bag);

        m_CardImage.raycastTarget = false;
        bag.GetItem(new ItemInfo("Card", m_CardSprite, ItemType.Normal,null));
        m_CardImage.DOFade(0, 1);
    }

    public void Btn_OpenBox()
    {
        Window_Bag bag = WindowManager.Instance.GetWindow<Window_Bag>(WindowName.Window_Bag);

        if (m_Step == 0)
        {
            // The open image ignores clicks until the pen has fully faded in, so the second step
            // cannot start during the 0.5 s reveal.
            m_OpenImage.raycastTarget = false;
            m_OpenImage.DOFade(1, 0.5f);
            m_PenImage.DOFade(1, 0.5f).OnComplete(()=> 
            {
                m_OpenImage.raycastTarget = true;
            });
            m_Step++;
        }
        else if (m_Step == 1)
        {
            bag.GetItem(new ItemInfo("Pen", m_PenSprite, ItemType.Combi,null));
            m_OpenImage.raycastTarget = false;
            m_PenImage.DOFade(0, 1);
            m_Step++;
        }
    }
}
