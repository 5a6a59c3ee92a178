/*
 * Handles Mission7's door panel, which needs both a typed code and an inserted key. Each of these
 * sets its own flag on the mission, and whichever finishes second closes the panel and fades the
 * door image in. Digits are appended one at a time and mirrored in the text field, with back and
 * clear buttons to edit them.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ME7_Door : MissionExtendsBase
{

    public Image[] m_ItemTrigers;
    public Image m_InsertKeyImage;
    public Text m_PasswordText;

    Mission7 m_Mission;
    string m_mykey = string.Empty;

    /// <summary>
    /// Matched only by exact equality after each append, so a wrong digit must be removed with
    /// Btn_Back or Btn_Clear before the code can match.
    /// </summary>
    string m_correctkey = "1717";
    public override void Init(UnityEngine.Object o)
    {
        m_Mission = (Mission7)o;
    }

    public void Btn_Password(string sign)
    {
        m_mykey += sign;
        m_PasswordText.text = m_mykey;
        if (m_mykey.Equals(m_correctkey))
        {
            for (int i = 0; i < m_ItemTrigers.Length; i++)
            {
                // Turns off the keypad buttons so no more digits are appended after a match.
                m_ItemTrigers[i].raycastTarget = false;
            }
            m_Mission.m_IsPassword = true;
            m_PasswordText.DOText("√", 0.5f, true, ScrambleMode.All).OnComplete(() =>
            {
                // If the key was already inserted, this completion is the one that closes the
                // panel.
                if (m_Mission.m_IsInsertKey)
                {
                    UIRoot.Instance.Btn_MissionExtendsClose();
                    m_Mission.m_DoorImage.DOFade(1, 1);
                }
            });
        }
    }

    public void Btn_Back()
    {
        if (m_mykey.Length >= 1)
        {
            m_mykey = m_mykey.Remove((m_mykey.Length - 1));
            m_PasswordText.text = m_mykey;
        }
    }

    public void Btn_Clear()
    {
        m_PasswordText.text = m_mykey = string.Empty;
    }

    public void Btn_InsertKey()
    {
        if (m_Mission.m_Bag.IsSelect("Key"))
        {
            m_Mission.m_Bag.UseItem(true);
            m_Mission.m_IsInsertKey = true;
            m_InsertKeyImage.DOFade(1, 1).OnComplete(() =>
            {
                if (m_Mission.m_IsPassword)
                {
                    UIRoot.Instance.Btn_MissionExtendsClose();
                    m_Mission.m_DoorImage.DOFade(1, 1);
                }
            });

        }
    }
}
