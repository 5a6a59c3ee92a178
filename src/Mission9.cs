/*
 * Scene logic for mission 9, built on MissionBase. Panel scripts call GetBox, GetPaper and
 * SetPaper to update images, and set m_IsOpenMatches and m_IsFlashCard as puzzles are solved. The
 * door click walks three stages in order. After the matches puzzle, it opens the card-reader panel
 * until the card is flashed. It then needs the Key to open the door, and after that it advances to
 * the next mission.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Mission9 : MissionBase
{
    public Image m_LightImage;

    public Image m_Paper1Image;

    public Image m_Paper2Image;

    public Image m_DoorImage;

    public Image m_BoxImage;

    public Image m_DoorScaleTrigger;

    public RectTransform m_DoorTrans;

    public GameObject m_ScaleBackGo;

    public GameObject m_MEDoorGo;

    public GameObject m_MECircleGo;

    //是否打开比赛表
    public bool m_IsOpenMatches { get; set; }

    public bool m_IsFlashCard { get; set; }

    bool m_IsOpenDoor { get; set; }

    void Start()
    {
        // An endless yoyo fade pulses the light between its starting alpha and 0.5, taking one
        // second each way.
        m_LightImage.DOFade(0.5f, 1).SetLoops(-1, LoopType.Yoyo);
    }

    //获得盒子
    public void GetBox()
    {
        m_BoxImage.color = Color.clear;
    }

    //拿到照片
    public void GetPaper()
    {
        m_Paper1Image.color = Color.clear;
    }

    //放上黑板
    public void SetPaper()
    {
        m_Paper2Image.color = Color.white;
    }

    //进入电梯
    public void Btn_DoorClick()
    {
        // Nothing happens until Panel9_ControlMatches sets this flag.
        if (!m_IsOpenMatches)
            return;

        if(!m_IsFlashCard)
        {
            UIRoot.Instance.OpenMissionExtends<ME9_Door>(m_MEDoorGo, this);
        }
        else
        {
            if(!m_IsOpenDoor)
            {
                // Only reached after the card is flashed. The Key is used once and the door image
                // fades in, so the next click takes the GoNext branch.
                if (m_Bag.IsSelect("Key"))
                {
                    m_Bag.UseItem();
                    m_IsOpenDoor = true;
                    m_DoorImage.DOFade(1, 1);
                }
            }
            else
            {
                GameManager.Instance.GoNext();
            }
        }
    }

    public void Btn_CircleClick()
    {
        UIRoot.Instance.OpenMissionExtends<ME9_Circle>(m_MECircleGo, this);
    }

    public void Btn_DoorScale()
    {
        // The trigger stops taking clicks while zoomed. The back button appears only after the
        // move tween completes, so it cannot be pressed mid-zoom.
        m_DoorScaleTrigger.raycastTarget = false;

        m_DoorTrans.DOScale(new Vector3(1.5f,1.5f, 1), 1);

        m_DoorTrans.DOAnchorPos(new Vector3(-284, -160, 0), 1).OnComplete(()=> 
        {
            m_ScaleBackGo.SetActive(true);
        });
    }

    public void Btn_ScaleBack()
    {
        // Resets scale and position instantly and re-enables the trigger, so the zoom can be
        // repeated.
        m_DoorScaleTrigger.raycastTarget = true;

        m_DoorTrans.localScale = Vector3.one;

        m_DoorTrans.localPosition = Vector3.zero;

        m_ScaleBackGo.SetActive(false);
    }
}
