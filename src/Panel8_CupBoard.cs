/*
 * Handles the cupboard view in mission 8, whose door images fade in or out on click. The door
 * handled by Btn_OpenDoor0 needs the Key and also reveals the cloth. Btn_OpenDoor3 also toggles an
 * inner door image. OnDisable returns every door and reveal image to hidden and asks the mission
 * to show its blood window, so each visit starts with the doors closed.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Panel8_CupBoard : MonoBehaviour
{
    public Image m_LightImage;

    public Image[] m_DoorImages;

    public Image m_DoorImage;

    public Image m_ClothImage;

    public GameObject m_ME8ClothsGo;

    public Mission8 m_Mission;

    bool m_IsOpenDoor;

    /// <summary>
    /// Holds three flags, so m_DoorImages must hold no more than three images, or OnDisable indexes
    /// past the end.
    /// </summary>
    bool[] m_IsDoorOpen = new bool[3];

    void Start()
    {
        m_LightImage.DOFade(0.5f, 1).SetLoops(-1, LoopType.Yoyo);
    }

    void OnDisable()
    {
        // White with zero alpha, so resetting to it hides an image without changing its tint.
        Color hideColor = new Color(1, 1, 1, 0);

        for(int i = 0;i < m_DoorImages.Length; i++)
        {
            m_DoorImages[i].DOKill(false);

            m_DoorImages[i].color = hideColor;

            m_IsDoorOpen[i] = false;

            // This is the only shown place that re-enables clicks on a door after Btn_OpenDoor
            // disables them.
            m_DoorImages[i].raycastTarget = true;
        }

        m_DoorImage.DOKill(false);

        m_ClothImage.DOKill(false);

        m_DoorImage.color = hideColor;

        m_ClothImage.color = hideColor;

        m_ClothImage.raycastTarget = m_DoorImage.raycastTarget = false;

        m_Mission.ShowBloodWindow();
    }

    public void DisableDoor()
    {
        m_DoorImage.color = Color.clear;

        m_IsOpenDoor = true;
    }

    public void Btn_OpenDoor(int index)
    {
        m_DoorImages[index].DOKill(false);

        // step is the target alpha. A closed door's image fades in to 1, and an open door's fades
        // out to 0. The flag flips before the fade, so callers read the new state.
        int step = m_IsDoorOpen[index] ? 0 : 1;

        m_IsDoorOpen[index] = !m_IsDoorOpen[index];

        m_DoorImages[index].DOFade(step, 1);

        m_DoorImages[index].raycastTarget = false;
    }

    //柜子1-2
    public void Btn_OpenDoor0(int index)
    {
        if(m_Mission.m_Bag.IsSelect("Key"))
        {
            m_Mission.m_Bag.UseItem(false);

            Btn_OpenDoor(index);

            m_ClothImage.DOKill(false);

            // Reads the flag after the toggle, so the cloth fades in and becomes clickable when
            // the door opened, and hides when it closed.
            m_ClothImage.DOFade(m_IsDoorOpen[index] ? 1 : 0, 1);

            m_ClothImage.raycastTarget = m_IsDoorOpen[index];
        }
    }

    //柜子4
    public void Btn_OpenDoor3(int index)
    {
        Btn_OpenDoor(index);

        m_DoorImage.DOKill(false);

        // Applies the same flag rule as for the cloth, using the inner door image instead.
        m_DoorImage.DOFade(m_IsDoorOpen[index] ? 1 : 0, 1);

        m_DoorImage.raycastTarget = m_IsDoorOpen[index];
    }

    public void Btn_ClothsClick()
    {
        UIRoot.Instance.OpenMissionExtends<ME8_Cloths>(m_ME8ClothsGo, m_Mission);
    }
}
