/*
 * Represents one entry in the mission list. Init shows a MissionInfo's sprite and name, Refresh
 * reads the lock state from PlayerPrefs, and a click starts that mission through GameManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionItem : MonoBehaviour
{
    public Image m_MissionImage;

    public Text m_Text;

    public GameObject m_LockedGo;

    public MissionInfo m_Info { get; private set; }

    public void Init(MissionInfo info)
    {
        m_Info = info;

        m_MissionImage.sprite = info.m_MissionSprite;

        m_LockedGo.SetActive(false);

        m_Text.text = info.m_MissionName.ToString();

        Refresh();
    }

    public void Refresh()
    {
        // The key is the mission name alone. A missing key reads 0, so a mission counts as locked
        // until a nonzero value is saved. A locked entry's image also stops receiving clicks.
        bool locked = PlayerPrefs.GetInt(m_Info.m_MissionName.ToString(), 0) == 0 ? true : false;

        m_LockedGo.SetActive(locked);

        m_MissionImage.raycastTarget = !locked;
    }

    public void Btn_ItemClick()
    {
        SoundManager.Instance.PlayButtonEffect();

        GameManager.Instance.StartMission(m_Info.m_MissionName);
    }
}
