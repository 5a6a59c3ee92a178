/*
 * Phone panel in mission two. Btn_GetPhone toggles between picking up the phone, with its screen
 * lit and the number cleared, and hanging up. While the phone is up, Btn_SetNum appends digits.
 * When they form a known number it shows SPEAKING or BUSY, blinks and then hangs up. Dialling the
 * first number sets the name of the mission's first combination entry to Paper, and picking up
 * again clears it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Panel2_Phone : MonoBehaviour
{
   public Text m_NumText;
   public Image m_PhoneImage;
   public Image[] m_PhoneItemImages;
   /// <summary>
   /// Index 0 is the number that connects; 1 and 2 give a busy reply.
   /// </summary>
   private string[] m_correctNum = { "3357074", "5276843", "4307246" };
   public Image m_LightScreen;
   public Mission2 m_Mission;

   private bool m_IsGetPhone;
   private string m_myNum = string.Empty;

   public void Btn_GetPhone()
   {
      // The phone stays unclickable until its fade ends, so a toggle cannot be cut off midway.
      m_PhoneImage.raycastTarget = false;

      if (m_IsGetPhone)
      {
         m_IsGetPhone = false;
         m_PhoneImage.DOFade(1, 0.5f).OnComplete(() =>
         {
            m_PhoneImage.raycastTarget = true;
         });
         m_NumText.text = string.Empty;
         m_LightScreen.DOFade(0, 0.25f);
      }
      else
      {
         m_IsGetPhone = true;
         m_PhoneImage.DOFade(0, 0.5f).OnComplete(() =>
         {
            m_PhoneImage.raycastTarget = true;
         });
         m_myNum = string.Empty;
         m_LightScreen.DOFade(0.8f, 0.25f);
         // Picking up resets the combination link, so it holds only after a successful call.
         m_Mission.m_CombiInfos[0].m_OldName = string.Empty;
      }
   }

   public void Btn_SetNum(string index)
   {
      if (!m_IsGetPhone)
      {
         return;
      }

      // A wrong entry is never cleared here; only hanging up and picking up again empties it.
      m_myNum += index;
      m_NumText.text = m_myNum;

      if (m_myNum.Equals(m_correctNum[0]))
      {
         m_NumText.text = "SPEAKING";
         // A 0.5 s fade with 4 yoyo loops ends visible after 2 s, then hangs up.
         m_NumText.DOFade(0, 0.5f).SetLoops(4, LoopType.Yoyo).OnComplete(() =>
         {
            Btn_GetPhone();
         });
         m_Mission.m_CombiInfos[0].m_OldName = "Paper";
      }
      else if (m_myNum.Equals(m_correctNum[2]) || m_myNum.Equals(m_correctNum[1]))
      {
         m_NumText.text = "BUSY";
         m_NumText.DOFade(0, 0.25f).SetLoops(4, LoopType.Yoyo).OnComplete(() =>
         {
            Btn_GetPhone();
         });
      }
   }

   /// <summary>
   /// Finishes the phone's fade, stops the number's blink before its hang-up runs, and sets colours
   /// directly so the next opening starts from the idle look.
   /// </summary>
   public void Btn_Close()
   {
      if (m_IsGetPhone)
      {
         m_IsGetPhone = false;
         m_PhoneImage.DOComplete();
         m_PhoneImage.color = Color.white;
         m_NumText.DOKill();
         m_NumText.text = string.Empty;
         m_NumText.color = Color.black;
         m_LightScreen.color = new Color(1, 1, 1, 0);
      }
      // The panel hides whether or not the phone was picked up.
      this.gameObject.SetActive(false);
   }
}
