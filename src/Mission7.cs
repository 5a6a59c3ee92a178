/*
 * Drives Mission7's room. Switching the light on reveals the knife and a pulsing light, and the
 * knife can then be zoomed in on and collected. A door click moves on only after ME7_Door has set
 * both m_IsInsertKey and m_IsPassword. Until then, a door click opens the door panel and passes
 * this mission to it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Mission7 : MissionBase
{
    public Image m_MainImage;

    public Image m_KnifeScaleTrigger;
    public Image m_KnifeImage;
    public Image m_DoorImage;
    public Image m_LightImage;
    public Image m_LightTrigger;
    public Image m_MaskTrigger;

    public Sprite m_KnifeSprite;
    public RectTransform m_ScaleTrans;
    public GameObject m_ScaleBackGo;
    public GameObject m_MEDoorGo;
    public Sprite m_LightSprite;

    bool m_IsOpenDoor;
    public bool m_IsInsertKey;
    public bool m_IsPassword;

    public override void Open()
    {
        base.Open();
        // Closes the chat window whenever the mission opens.
        WindowManager.Instance.CloseWindow(WindowName.Window_Chat,false);
    }

    public void Btn_LightOn()
    {
        m_MainImage.sprite = m_LightSprite;
        m_KnifeImage.color = m_LightImage.color = Color.white;
        // Loops forever between full and half alpha.
        m_LightImage.DOFade(0.5f, 1).SetLoops(-1, LoopType.Yoyo);

        // Both triggers stop taking clicks, so the light can only be switched on once.
        m_MaskTrigger.raycastTarget = m_LightTrigger.raycastTarget = false;
        // The chat's Close starts the ad timer once the intro chat closes.
        m_Chat.OpenWindow(m_ChatDatas[0], null, true);
    }

    public void Btn_GetKnife()
    {
        m_KnifeImage.GetItem();
        m_Bag.GetItem(new ItemInfo("Knife",m_KnifeSprite,ItemType.Combi));
    }

    public void Btn_KnifeScale()
    {
        m_ScaleTrans.DOScale(new Vector2(1.5f, 1.5f), 0.5f);
        m_ScaleTrans.DOAnchorPos(new Vector2(-160, 160), 0.5f).OnComplete(() =>
        {
            m_ScaleBackGo.SetActive(true);
        });
        m_KnifeScaleTrigger.raycastTarget = false;
    }

    public void Btn_ScaleBack()
    {
        // Kills the zoom tweens so an unfinished zoom cannot override the reset; the back button
        // only appears once the zoom has ended.
        m_ScaleTrans.DOKill();
        m_ScaleTrans.localPosition = Vector2.zero;
        m_ScaleTrans.localScale = Vector2.one;
        m_ScaleBackGo.SetActive(false);
        m_KnifeScaleTrigger.raycastTarget = true;
    }

    public void Btn_DoorClick()
    {
        if (m_IsInsertKey == true && m_IsPassword == true)
        {
            GameManager.Instance.GoNext();
        }
        else
        {
            UIRoot.Instance.OpenMissionExtends<MissionExtendsBase>(m_MEDoorGo, this);
        }
    }
}
