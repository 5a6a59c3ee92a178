/*
 * Plays mission 10's closing animation and lets a click advance the game only once it has
 * finished. Start hides the bag window, the shared close button and the common panel, then fades
 * in the end image and the three blood images. The last tween sets m_isFinished, and Btn_Click
 * checks it before calling GoNext.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ME10_End : MissionExtendsBase
{
    public Image m_EndImage;
    public Image[] m_BloodImages;
    private Mission10 m_Mission;

    /// <summary>
    /// Set only when the blood slide ends, about 2.1 s after Start: a 0.1 s fade, then a 1 s delay
    /// and a 1 s move.
    /// </summary>
    private bool m_isFinished;

    public override void Init(Object o)
    {
        m_Mission = o as Mission10;
    }

    private void Start()
    {
        WindowManager.Instance.CloseWindow(WindowName.Window_Bag, false);
        UIRoot.Instance.m_MECloseGo.SetActive(false);
        UIRoot.Instance.m_CommonPanel.SetActive(false);
        m_EndImage.DOFade(1, 0.1f).OnComplete(()=> 
        {
            m_BloodImages[0].DOFade(1, 1);
            m_BloodImages[1].DOFade(1, 1.5f);
            m_BloodImages[2].DOFade(1, 2);
            m_BloodImages[2].rectTransform.DOAnchorPosY(-88, 1).
            SetDelay(1).OnComplete(()=> { m_isFinished = true; });
        });
    }

    public void Btn_Click()
    {
        if (m_isFinished)
            GameManager.Instance.GoNext();
    }

    private void OnDisable()
    {
        UIRoot.Instance.m_MECloseGo.SetActive(true);
        UIRoot.Instance.m_MissionExpandsPanel.gameObject.SetActive(false);
    }
}
