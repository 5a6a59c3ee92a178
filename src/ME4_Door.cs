/*
 * Door lock for mission four that needs two conditions: the Key item used from the bag and a
 * four-digit code equal to 5456. Each step sets its own flag and calls OpenDoor. OpenDoor opens
 * the mission door and closes this view only when both flags are set, so the steps may come in
 * either order.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ME4_Door : MissionExtendsBase
{
   public Image m_KeyTrigger;
   public Image m_KeyImage;
   public Image[] m_ItemTriggers;
   public Text[] m_PassowrdTexts;

   private Mission4 m_Mission;
   /// <summary>
   /// Next code slot to fill, 0..4; 4 means every slot is full.
   /// </summary>
   private int m_nowIndex;
   private bool m_IsInsertKey;
   private bool m_IsPassword;
   private string m_correctKey = "5456";
   private string[] m_myKeys = new string[4];

   public override void Init(Object o)
   {
      m_Mission = (Mission4)o;
   }

   void OpenDoor()
   {
      if (m_IsInsertKey && m_IsPassword)
      {
         m_Mission.OpenDoor();
         UIRoot.Instance.Btn_MissionExtendsClose();
      }
   }

   public void Btn_ItemClick(string num)
   {
      // Presses are ignored once four digits are in; Btn_Back clears the slots.
      if (m_nowIndex >= 4)
      {
         return;
      }
      m_myKeys[m_nowIndex] = num;
      m_PassowrdTexts[m_nowIndex].text = num;
      string strResult = string.Empty;
      m_nowIndex++;
      // Empty slots add nothing, so "54" after two presses cannot match and only a full four-digit
      // entry can.
      for (int i = 0; i < m_PassowrdTexts.Length; i++)
      {
         strResult += m_myKeys[i];
      }

      if (strResult.Equals(m_correctKey))
      {
         // A correct code locks the keypad so no more digits can change it.
         for (int i = 0; i < m_ItemTriggers.Length; i++)
         {
            m_ItemTriggers[i].raycastTarget = false;
         }
         m_IsPassword = true;
         OpenDoor();
      }
   }

   public void Btn_Back()
   {
      for (int i = 0; i < m_myKeys.Length; i++)
      {
         m_myKeys[i] = m_PassowrdTexts[i].text = string.Empty;
      }
      m_nowIndex = 0;
   }

   public void Btn_InsertKey()
   {
      if (m_Mission.m_Bag.m_SelectedItem != null && m_Mission.m_Bag.m_SelectedItem.m_Info.m_ItemName.Equals("Key"))
      {
         m_Mission.m_Bag.UseItem(true);
         m_KeyTrigger.raycastTarget = false;
         m_IsInsertKey = true;
         // OpenDoor runs only after the key has faded in, so the door opens when the animation
         // ends if the code is already right.
         m_KeyImage.DOFade(1, 1).OnComplete(() =>
        {
           OpenDoor();
        });
      }
   }
}
