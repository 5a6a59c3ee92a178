/*
 * Computer login for mission four: entering 2586 closes this view and tells the panel it is logged
 * in, while a wrong entry turns the text red.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ME4_Computer : MissionExtendsBase
{
   private Panel4_Computer m_panel;
   public InputField m_InputField;
   public Text m_InputText;

   public override void Init(Object o)
   {
      // Init must run before Btn_Login, which uses m_panel.
      m_panel = (Panel4_Computer)o;
   }

   public void Btn_Login()
   {
      if (m_InputField.text.Equals("2586"))
      {
         UIRoot.Instance.Btn_MissionExtendsClose();
         m_panel.LoginedComputer();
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
