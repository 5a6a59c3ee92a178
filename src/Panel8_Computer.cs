/*
 * Handles the computer in mission 8 in three click stages. The first click boots it through a fade
 * sequence, and later clicks open the login panel. Once LoginComputer has run, a click reveals the
 * matches and screw, hides the screen and informs the mission. Btn_GetScrew adds Screw to the bag
 * and fades its image.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Panel8_Computer : MonoBehaviour
{
    public Image m_ScreenImage;

    public Image m_MatchesImage;

    public Image m_ScrewImage;

    public Sprite m_ScrewSprite;

    public Sprite[] m_ComputerSprites;

    public GameObject m_MEComputerLoginGo;

    public Mission8 m_Mission;

    bool m_IsOpenCompute;

    bool m_IsLogin;

    /// <summary>
    /// Switches to the second screen sprite and unlocks the last stage of Btn_ComputerClick.
    /// </summary>
    public void LoginComputer()
    {
        m_ScreenImage.sprite = m_ComputerSprites[1];

        m_IsLogin = true;
    }

    //获取螺丝
    public void Btn_GetScrew()
    {
        m_Mission.m_Bag.GetItem(new ItemInfo("Screw", m_ScrewSprite));

        m_ScrewImage.GetItem();

        m_Mission.GetScrew();
    }

    public void Btn_ComputerClick()
    {
        if (m_IsLogin)
        {
            m_MatchesImage.DOFade(1, 0.5f);

            m_ScrewImage.ShowItem();

            m_ScreenImage.GetItem();

            m_Mission.OpenMatches();

            m_Mission.OpenComputer(Color.clear);
        }
        else if(m_IsOpenCompute)
        {
            //输入密码
            UIRoot.Instance.OpenMissionExtends<ME8_ComputerLogin>(m_MEComputerLoginGo, this);
        }
        //打开电脑
        else
        {
            m_Mission.OpenComputer(Color.white);

            // Clicks are blocked during the boot fades. The last callback sets m_IsOpenCompute and
            // re-enables clicks together, so the login stage cannot be reached mid-animation.
            // m_ComputerSprites needs at least two entries.
            m_ScreenImage.raycastTarget = false;

            m_ScreenImage.DOFade(1, 1).OnComplete(() =>
            {
                m_ScreenImage.DOFade(0, 1).OnComplete(()=> 
                {
                    m_ScreenImage.sprite = m_ComputerSprites[0];

                    m_ScreenImage.DOFade(1, 1).OnComplete(()=> 
                    {
                        m_IsOpenCompute = m_ScreenImage.raycastTarget = true;
                    });
                });
            });
        }
    }
}
