/*
 * Runs the first room, where clicks collect the paper from the cupboard and the newspaper tip,
 * open the curtain and zoom into part of the scene. OpenDoor, called by Panel1_DoorUp once the key
 * is used, plays a brief figure reveal, fades the closed door out and moves clicks onto it.
 * Pickups go into the bag window fetched from WindowManager and are skipped when that window is
 * absent.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Mission1 : MissionBase
{
    public Image m_PaperImage;
    public Image m_CurtaionCloseIamge;
    public Image m_CurtaionOpenIamge;
    public Image m_CupboardCloseImage;
    public Image m_CupboardOpenImage;
    public Image m_ManImage;
    public Image m_CloseDoorImage;
    public Image m_DoorUpImage;
    public Image m_DoorDownImage;
    public Image m_ScaleTriggerImage;
    public Image m_NewsPaperImage;
    public Sprite m_PaperSprite;
    public Sprite m_NewsPaperSprite;
    public Sprite m_NewsPaperBigSprite;
    public GameObject m_BackBtnGo;
    public GameObject m_CurtaionOpenGo;
    public Transform m_ScaleTrans;
    public Panel1_DoorDown m_panelDoorDown;
    public Panel1_DoorUp m_panelDoorUp;

    private bool m_over;

    public void OpenDoor()
    {
        // The figure appears through a zero-length fade 0.25 s after the call, stays 0.5 s and
        // fades out over 1 s; only then does the second chat entry open.
        m_ManImage.DOFade(1, 0).SetDelay(0.25f).OnComplete(() =>
        {
            m_ManImage.DOFade(0, 1).SetDelay(0.5f).OnComplete(() =>
            {
                m_Chat.OpenWindow(m_ChatDatas[1]);
            });
        });
        m_CloseDoorImage.DOFade(0, 1);
        m_DoorUpImage.raycastTarget = false;
        m_DoorDownImage.raycastTarget = false;
        m_CloseDoorImage.raycastTarget = true;
    }

    public void Btn_DoorClick()
    {
        GameManager.Instance.GoNext();
    }

    public void Btn_GetPaper()
    {
        Window_Bag bag = WindowManager.Instance.GetWindow<Window_Bag>(WindowName.Window_Bag);

        if (bag == null)
            return;

        bag.GetItem(new ItemInfo("Paper", m_PaperSprite, ItemType.Normal, null));
        m_PaperImage.raycastTarget = false;
        m_PaperImage.DOFade(0, 1);
    }

    public void Btn_OpenCupboard()
    {
        m_CupboardCloseImage.raycastTarget = false;
        // The paper becomes clickable only after the closed cupboard has finished fading, 0.1 s
        // later.
        m_CupboardCloseImage.DOFade(0, 0.1f).OnComplete(()=> 
        {
            m_PaperImage.raycastTarget = true;
        }).SetEase(Ease.Flash);

        m_CupboardOpenImage.DOFade(1, 0.1f).SetEase(Ease.Flash);
    }

    public void Btn_OpenCurtain()
    {
        // Because of the exact alpha test, only a click on a fully closed curtain fades it open;
        // any later click, even one during the fade, activates m_CurtaionOpenGo.
        if (m_CurtaionCloseIamge.color.a == 1)
        {
            m_CurtaionCloseIamge.DOFade(0, .5f);
            m_CurtaionOpenIamge.DOFade(1, .5f);
        }
        else
        {
            m_CurtaionOpenGo.SetActive(true);
        }
    }

    public void Btn_GetNewsPaper()
    {
        Window_Bag bag = WindowManager.Instance.GetWindow<Window_Bag>(WindowName.Window_Bag);

        if (bag == null)
            return;

        bag.GetItem(new ItemInfo("NewsPaper", m_NewsPaperSprite, ItemType.Tip,m_NewsPaperBigSprite));
        m_NewsPaperImage.raycastTarget = false;
        m_NewsPaperImage.DOFade(0, 1);
    }

    public void Btn_Scale()
    {
        m_ScaleTriggerImage.raycastTarget = false;
        m_ScaleTrans.DOScale(new Vector2(2, 2), 0.5f);
        // The back button appears only after the move, and Btn_Back resets scale and position at
        // once instead of animating back.
        m_ScaleTrans.DOLocalMove(new Vector2(200, 200), 0.5f).OnComplete(()=> 
        {
            m_BackBtnGo.SetActive(true);
        });
    }

    public void Btn_Back()
    {
        m_ScaleTrans.localScale = Vector3.one;
        m_ScaleTrans.localPosition = Vector3.zero;
        m_ScaleTriggerImage.raycastTarget = true;
        m_BackBtnGo.SetActive(false);
    }
}
