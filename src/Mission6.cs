/*
 * Drives Mission6's main scene. Three triggers zoom a shared transform onto the service area,
 * scenery or door, and Btn_Back undoes any zoom. The door opens only when the selected bag item is
 * named Key, and a later click then moves to the next mission. Panels call GetNewsPaper,
 * BrokenGlass and ShowMan to update the scene after their own actions.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Mission6 : MissionBase
{
    public Image m_DoorImage;

    public Image m_ServiceTrigger;
    public Image m_DoorTrigger;
    public Image m_SceneryTrigger;

    public Image m_NewsPaperImage;
    public Image[] m_BrokenImages;
    public Image m_ManImage;
    public Transform m_ScaleTrans;

    public GameObject m_CloseGo;
    public GameObject m_SceneryGo;
    public GameObject m_MEComputerGo;
    bool m_IsOpen;

    public void GetNewsPaper()
    {
        m_NewsPaperImage.color = Color.clear;
    }

    public void BrokenGlass(int i)
    {
        m_BrokenImages[i].color = Color.white;
    }

    public void ShowMan()
    {
        // Once the door is open the man is not shown again; Btn_DoorClick also clears his image
        // when it opens the door.
        if (m_IsOpen) return;
        m_ManImage.DOFade(1, 0.1f).SetDelay(0.25f).OnComplete(() =>
        {
            // Opens the chat with the second chat entry after the man has faded in.
            m_Chat.OpenWindow(m_ChatDatas[1],null,true);
        });
    }

    public void Btn_OpenComputer()
    {
        UIRoot.Instance.OpenMissionExtends<ME6_Computer>(m_MEComputerGo, this);
    }

    public void Btn_DoorClick()
    {
        if (m_IsOpen == true)
        {
            GameManager.Instance.GoNext();
        }
        else
        {
            // Returns unless an item is selected and it is named Key.
            if (m_Bag.m_SelectedItem == null || m_Bag.m_SelectedItem.m_Info.m_ItemName.Equals("Key") == false)
                return;
            m_DoorImage.DOFade(1, 1);
            m_ManImage.color = Color.clear;
            m_Bag.UseItem(true);
            m_IsOpen = true;
        }
    }

    public void Btn_SceneryClick()
    {
        if (m_Bag.m_SelectedItem == null || m_Bag.m_SelectedItem.m_Info.m_ItemName.Equals("NewsPaperTape") == false)
            return;
        m_SceneryGo.SetActive(true);
    }

    public void Btn_ServiceScale()
    {
        // Disabling all three triggers stops another zoom from starting while this one is shown;
        // Btn_Back turns them back on.
        m_ServiceTrigger.raycastTarget = false;
        m_SceneryTrigger.raycastTarget = false;
        m_DoorTrigger.raycastTarget = false;
        // A 1.5x zoom; the position moves the chosen area to the centre.
        m_ScaleTrans.DOScale(new Vector2(1.5f, 1.5f), 0.5f);
        m_ScaleTrans.DOLocalMove(new Vector2(284f, 50f), 0.5f);
        m_CloseGo.SetActive(true);
    }

    public void Btn_SceneryScale()
    {
        m_ServiceTrigger.raycastTarget = false;
        m_SceneryTrigger.raycastTarget = false;
        m_DoorTrigger.raycastTarget = false;
        m_ScaleTrans.DOScale(new Vector2(1.5f, 1.5f), 0.5f);
        m_ScaleTrans.DOLocalMove(new Vector2(-284, 80f), 0.5f);
        m_CloseGo.SetActive(true);
    }

    public void Btn_DoorScale()
    {
        m_ServiceTrigger.raycastTarget = false;
        m_SceneryTrigger.raycastTarget = false;
        m_DoorTrigger.raycastTarget = false;
        m_ScaleTrans.DOScale(new Vector2(1.5f, 1.5f), 0.5f);
        m_ScaleTrans.DOLocalMove(new Vector2(100, 80), 0.5f);
        m_CloseGo.SetActive(true);
    }

    public void Btn_Back()
    {
        // Kills running zoom tweens first so they cannot overwrite the reset scale and position.
        m_ScaleTrans.DOKill();
        m_ServiceTrigger.raycastTarget = true;
        m_SceneryTrigger.raycastTarget = true;
        m_DoorTrigger.raycastTarget = true;
        m_ScaleTrans.localScale = Vector3.one;
        m_ScaleTrans.localPosition = Vector3.zero;
        m_CloseGo.SetActive(false);
    }
}
