/*
 * Clicking the flower pot slides it once to x -350. Clicking the card, when the bag window exists,
 * adds a Card to the bag, disables the card's trigger and fades it out.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Panel1_Windowsill : MonoBehaviour
{
    public Image m_FlowerPotImage;
    public Image m_CardImage;
    public Sprite m_CardSprite;

    public void Btn_MoveFlowerPot()
    {
        m_FlowerPotImage.raycastTarget = false;
        m_FlowerPotImage.transform.DOLocalMoveX(-350, 0.5f);
    }

    public void Btn_GetCard()
    {
        Window_Bag bag = WindowManager.Instance.GetWindow<Window_Bag>(WindowName.Window_Bag);

        if (bag == null)
            return;

        bag.GetItem(new ItemInfo("Card", m_CardSprite, ItemType.Normal,null));
        m_CardImage.raycastTarget = false;
        m_CardImage.DOFade(0, 1);
    }
}
