/*
 * Runs the opening sequence of mission 10's final scene. It hides the bag window and shared UI,
 * fades the background in and then tints it white, and shows the third chat entry. In that chat's
 * callback it opens ME10_End on m_MEEnd with the same mission.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ME10_Firset : MissionExtendsBase
{
    public Image m_BgImage;
    public GameObject m_MEEnd;
    private Mission10 m_Mission;
    public override void Init(Object o)
    {
        m_Mission = o as Mission10;
    }

    private void Start()
    {
        WindowManager.Instance.CloseWindow(WindowName.Window_Bag,false);
        UIRoot.Instance.m_MECloseGo.SetActive(false);
        UIRoot.Instance.m_CommonPanel.SetActive(false);
        m_BgImage.DOFade(1, 1);
        // The one-second delay starts the tint as the fade-in ends, so the chat opens about two
        // seconds after Start.
        m_BgImage.DOColor(Color.white, 1).SetDelay(1).OnComplete(()=> 
        {
            m_Mission.m_Chat.OpenWindow(m_Mission.m_ChatDatas[2], () =>
            {
                UIRoot.Instance.OpenMissionExtends<ME10_End>(m_MEEnd, m_Mission);
            });
        });
    }

    private void OnDisable()
    {
        UIRoot.Instance.m_MECloseGo.SetActive(true);
        UIRoot.Instance.m_MissionExpandsPanel.gameObject.SetActive(false);
    }
}
