/*
 * Runs the second room. Open starts an endless smoke pulse and a flickering light before the base
 * open. OpenDoor makes the door visible and clickable so Btn_DoorClick can advance the game. A
 * zoom toggle enlarges part of the scene and then restores it.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Mission2 : MissionBase
{
    public Transform m_ScaleTrans;
    public Image m_ScaleTriggerImage;
    public Image m_SmokeImage;
    public Image m_LightImage;
    public Image m_DoorImage;
    public GameObject m_BackBtnGo;

    public override void Open()
    {
        m_SmokeImage.DOFade(1, 2).SetLoops(-1, LoopType.Yoyo);
        StartCoroutine(BlendableLight());
        base.Open();
    }

    public void OpenDoor()
    {
        m_DoorImage.raycastTarget = true;
        m_DoorImage.DOFade(1, 1);
    }

    public void Btn_DoorClick()
    {
        GameManager.Instance.GoNext();
    }

    public void Btn_ScaleClick()
    {
        m_ScaleTriggerImage.raycastTarget = false;
        m_ScaleTrans.DOScale(new Vector2(1.5f, 1.5f), 0.5f);
        m_ScaleTrans.DOLocalMove(new Vector2(284, -160), 0.5f).OnComplete(() =>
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

    private IEnumerator BlendableLight()
    {
        while (true)
        {
            // Random.Range with integers excludes the upper bound, so every 0.2 s the light fades
            // over 0.05 s to an alpha of either 0 or 1.
            m_LightImage.DOFade(Random.Range(0,2), 0.05f);
            yield return new WaitForSeconds(0.2f);
        }
    }
}
