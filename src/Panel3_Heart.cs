/*
 * Heart lock in mission three. After the clean glove is placed and the ELine is used, the hearts,
 * buttons and pin texts fade in and become active. Each button then steps its heart through six
 * states. While the states do not read 0513, the pins show random digits. At 0513 the buttons lock
 * and the pins show 7, 5, 2, 3, 6, the code ME3_Password accepts.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Panel3_Heart : MonoBehaviour
{
   public Image[] m_HeartImages;
   public Image[] m_ButtonImages;
   public Image m_ElineImage;
   public Text[] m_PinTexts;
   public Sprite[] m_HeartSprites;
   public Transform m_GloveTrans;
   public Mission3 m_Mission;

   private bool m_SetGlove;
   /// <summary>
   /// One state per heart, each in 0..5, which also indexes m_HeartSprites.
   /// </summary>
   private int[] m_myKeys = new int[4];

   public void Btn_ChangeHeart(int index)
   {
      m_myKeys[index]++;
      // Wraps 5 back to 0, so six clicks bring a heart back to its start.
      m_myKeys[index] %= 6;
      string strReuslt = m_myKeys[0].ToString() + m_myKeys[1].ToString() + m_myKeys[2].ToString() + m_myKeys[3].ToString();

      // Each state turns the button 60 degrees clockwise, so state 3 is -180.
      m_ButtonImages[index].transform.DORotate(new Vector3(0, 0, m_myKeys[index] * (-60)), 0.25f);

      // Checked after this click's step: from 0413, a click on the second heart gives 0513 and
      // lands here.
      if (strReuslt.Equals("0513"))
      {
         // On success the sprite is set at once, without the fade the other branch uses.
         m_HeartImages[index].sprite = m_HeartSprites[m_myKeys[index]];
         for (int i = 0; i < m_ButtonImages.Length; i++)
         {
            m_ButtonImages[i].raycastTarget = false;
         }
         m_PinTexts[0].text = "7";
         m_PinTexts[1].text = "5";
         m_PinTexts[2].text = "2";
         m_PinTexts[3].text = "3";
         m_PinTexts[4].text = "6";
      }
      else
      {
         // The button is off through the fade out, sprite swap and fade in, so a heart cannot
         // change mid-animation.
         m_ButtonImages[index].raycastTarget = false;

         m_HeartImages[index].DOFade(0, 0.25f).OnComplete(() =>
        {
           m_HeartImages[index].sprite = m_HeartSprites[m_myKeys[index]];
           m_HeartImages[index].DOFade(1, 0.25f).OnComplete(() =>
            {
               m_ButtonImages[index].raycastTarget = true;
            });
        });

         for (int i = 0; i < m_PinTexts.Length; i++)
         {
            // Every wrong state shuffles all pin digits, so the pins show a steady code only once
            // the hearts are right.
            m_PinTexts[i].text = Random.Range(0, 10).ToString();
         }
      }


   }

   public void Btn_SetEline()
   {
      // Needs Btn_SetGlove first; without it, using the ELine does nothing.
      if (m_SetGlove && m_Mission.m_Bag.m_SelectedItem != null && m_Mission.m_Bag.m_SelectedItem.m_Info.m_ItemName.Equals("ELine"))
      {
         // The glove moves to (-350,-100) and shakes. After a 1 s delay the ELine fades in over 1
         // s, and only then do the buttons turn on and the hearts and pins appear as the glove
         // fades.
         m_GloveTrans.DOLocalMove(new Vector2(-350, -100), 0.25f).OnComplete(() =>
        {
           m_GloveTrans.DOPunchPosition(new Vector2(-50, -50), 2, 10, 1);
           m_ElineImage.DOFade(1, 1).SetDelay(1f).OnComplete(() =>
           {
              for (int i = 0; i < m_ButtonImages.Length; i++)
              {
                 m_ButtonImages[i].raycastTarget = true;
              }
              for (int i = 0; i < m_HeartImages.Length; i++)
              {
                 m_HeartImages[i].DOFade(1, 0.5f);
              }
              for (int i = 0; i < m_PinTexts.Length; i++)
              {
                 m_PinTexts[i].DOFade(1, 0.5f);
              }

              m_GloveTrans.GetComponent<Image>().DOFade(0, 0.5f);
           });
        });

         // The item is used at once while the animation chain runs on.
         m_Mission.m_Bag.UseItem(true);
      }
   }

   public void Btn_SetGlove()
   {
      if (m_Mission.m_Bag.m_SelectedItem != null && m_Mission.m_Bag.m_SelectedItem.m_Info.m_ItemName.Equals("GloveClean"))
      {
         m_Mission.m_Bag.UseItem(true);
         m_SetGlove = true;
         m_GloveTrans.DOLocalMoveY(0, 0.5f);
      }
   }
}
