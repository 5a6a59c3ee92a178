/*
 * Checks a typed login for Panel8_Computer: a match closes the extension and logs the panel in,
 * otherwise the text turns red until RestoneColor sets it black.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ME8_ComputerLogin : MissionExtendsBase
{

    public InputField m_InputField;
    public Text m_InputText;

    Panel8_Computer m_panel;
    public override void Init(UnityEngine.Object o)
    {
        m_panel = (Panel8_Computer)o;
    }

    public void Btn_Login()
    {
        // Upper-casing first makes the match case-insensitive.
        if (m_InputField.text.ToUpper().Equals("BIBE"))
        {
            UIRoot.Instance.Btn_MissionExtendsClose();
            m_panel.LoginComputer();
        }
        else
        {
            m_InputText.color = Color.red;
        }
    }

    public void RestoneColor()
    {
        m_InputText.color = Color.black;
    }
}
