/*
 * Board in mission three: using the Paper item here shows the board through the mission and fades
 * in every heart image.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Panel3_Board : MonoBehaviour
{
   public Image m_TriggerImage;
   public Image[] m_HeartImages;
   public Mission3 m_Mission;

   public void Btn_SetPaper()
   {
      if (m_Mission.m_Bag.m_SelectedItem != null && m_Mission.m_Bag.m_SelectedItem.m_Info.m_ItemName.Equals("Paper"))
      {
         m_Mission.m_Bag.UseItem(true);
         m_Mission.ShowBoard();
         for (int i = 0; i < m_HeartImages.Length; i++)
         {
            m_HeartImages[i].DOFade(1, 1);
         }
      }
   }
}
