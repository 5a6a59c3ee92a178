/*
 * Sets up the last room's two chat endings and its door. Start fills m_ChatActions. Index 1 shows
 * the final panel and a chat, then opens the first extension on m_MEFirset. Index 0 plays two
 * chats, showing the final panel between them, then opens ME10_End directly. Start also makes the
 * computer image blink forever.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Mission10 : MissionBase
{
    public Image m_DoorImage;
    public Image m_DoorTrigger;
    public Image m_BoxImage;
    public Image m_BoxTrigger;
    public Image m_ComputerImage;
    private bool m_IsOpenDoor;
    public GameObject m_MEEnd;
    public GameObject m_MEFirset;
    public GameObject m_FinallyPanel;

    private void Start()
    {
        m_ChatActions = new Action[2];
        m_ChatActions[1] = () => 
        {
            m_FinallyPanel.SetActive(true);
            m_Chat.OpenWindow(m_ChatDatas[1], () => 
            {
                UIRoot.Instance.OpenMissionExtends<MissionExtendsBase>(m_MEFirset, this);
            });
        };
        m_ChatActions[0] = () =>
        {
            m_Chat.OpenWindow(m_ChatDatas[3], () => 
            {
                m_FinallyPanel.SetActive(true);
                m_Chat.OpenWindow(m_ChatDatas[4], () => 
                {
                    UIRoot.Instance.OpenMissionExtends<ME10_End>(m_MEEnd, this);
                });
            },false);
        };

        m_ComputerImage.DOFade(0, 0.1f).SetLoops(-1, LoopType.Yoyo);
    }

    public void Btn_DoorClick()
    {
        // Once the door is open, every click shows the sixth chat entry. Before that, only a
        // selected Key is consumed to open the door, and any other click does nothing.
        if (m_IsOpenDoor)
        {
            m_Chat.OpenWindow(m_ChatDatas[5]);
            return;
        }
        if (m_Bag.IsSelect("Key"))
        {
            m_Bag.UseItem();
            m_DoorImage.DOFade(1, 1);
            m_IsOpenDoor = true;
        }

    }
}
