/*
 * Handles the exit door of mission 8. With Screw selected, the first click uses it, fades the
 * closed-door image and marks the door open. The next click advances to the next mission.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Panel8_Door : MonoBehaviour
{
    public Image m_DoorCloseImage;

    public Mission8 m_Mission;

    bool m_IsOpen;

    public void Btn_OpenDoor()
    {
        if(m_IsOpen)
        {
            GameManager.Instance.GoNext();
        }
        else
        {
            if (m_Mission.m_Bag.IsSelect("Screw"))
            {
                m_Mission.m_Bag.UseItem();

                m_DoorCloseImage.DOFade(0, 1);

                m_IsOpen = true;
            }
        }
    }

}
