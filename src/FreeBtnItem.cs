/*
 * Drives a free-hint button. Enable toggles interactability and shows the ad tag only while the
 * button is disabled. ReadyToUnLock makes the button clickable and shows the ad tag at the same
 * time.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreeBtnItem : MonoBehaviour
{
    public Button m_Button;

    public Text m_Text;

    public RectTransform m_TextTrans;

    public GameObject m_AdTagGo;

    public void Enable(bool enable)
    {
        m_Button.interactable = enable;

        m_AdTagGo.SetActive(!enable);
    }

    public void ReadyToUnLock()
    {
        m_Button.interactable = true;

        m_AdTagGo.SetActive(true);
    }
}
