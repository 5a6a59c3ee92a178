/*
 * The upper door panel reacts to the selected bag item. A Key is consumed to open the door through
 * Mission1 and hides this panel. A Card, accepted only once the paper lies below, slides out and
 * back, reveals the key and sets m_IsFlashCard for Panel1_DoorDown.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Panel1_DoorUp : MonoBehaviour
{
    public Image m_TriggerImage;
    public Transform m_CardTrans;
    public Mission1 m_Mission;

    public bool m_IsFlashCard { get; private set; }

    public void Btn_Click()
    {
        Window_Bag bag = WindowManager.Instance.GetWindow<Window_Bag>(WindowName.Window_Bag);

        if (bag == null || bag.m_SelectedItem == null)
            return;

        // The Key is checked first, and any other item is left unused.
        if (bag.m_SelectedItem.m_Info.m_ItemName.Equals("Key"))
        {
            bag.UseItem();
            m_Mission.OpenDoor();
            gameObject.SetActive(false);
        }
        else if (bag.m_SelectedItem.m_Info.m_ItemName.Equals("Card") 
            && m_Mission.m_panelDoorDown.m_IsSetPaper)
        {
            bag.UseItem();
            m_CardTrans.DOLocalMove(new Vector2(-97, -62), 0.5f).
                SetLoops(2, LoopType.Yoyo).SetEase(Ease.InOutQuart);
            m_Mission.m_panelDoorDown.ShowKey();
            m_IsFlashCard = true;
        }
    }

    public void Btn_Close()
    {
        gameObject.SetActive(false);
    }
}
