/*
 * Main scene of mission three. It zooms into the hand cart, where the knife can be picked up, and
 * it opens the curtain. Pulling the rope starts a swinging-man animation followed by a chat
 * window. The door first takes the Key item and moves to the next mission on a later click. Panels
 * call ShowBoard to reveal the board.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Mission3 : MissionBase
{
   public Transform m_ScalerTrans;
   public Transform m_RopeTrans;
   public Transform m_ManTrans;

   public Image m_KnifeImage;

   public Image m_CurtainCloseImage;
   public Image m_CurtainOpenImage;

   public Image m_BoardImage;
   public Image m_DoorTrigerImage;
   public Image m_DoorImage;
   public Image m_RopeTriggerImage;

   public Sprite m_KnifeSprite;
   public GameObject m_BtnBackGo;

   /// <summary>
   /// Set once the knife is taken, so zooming in again does not make it clickable.
   /// </summary>
   private bool m_IsGetKnife;
   private bool m_IsOpenDoor;

   public void ShowBoard()
   {
      m_BoardImage.color = Color.white;
   }

   public void Btn_HandCartClick()
   {
      // Zoom scales to 1.5 and shifts to (284,160) over half a second; Btn_Back undoes both.
      m_ScalerTrans.DOScale(new Vector2(1.5f, 1.5f), 0.5f);
      m_ScalerTrans.DOLocalMove(new Vector2(284, 160), 0.5f).OnComplete(() =>
     {
        m_BtnBackGo.SetActive(true);
     });
      if (!m_IsGetKnife)
      {
         // The knife is clickable only while zoomed in and not yet taken.
         m_KnifeImage.raycastTarget = true;
      }
   }

   public void Btn_GetKnife()
   {
      m_Bag.GetItem(new ItemInfo("Knife", m_KnifeSprite, ItemType.Normal, null));
      m_KnifeImage.raycastTarget = false;
      m_IsGetKnife = true;
      m_KnifeImage.DOFade(0, 1);
   }

   public void Btn_OpenCurtaion()
   {
      m_CurtainCloseImage.DOFade(0, 1);
      m_CurtainCloseImage.raycastTarget = false;
      m_CurtainOpenImage.DOFade(1, 1);
   }

   public void Btn_RopeClick()
   {
      // Turned off first so the rope sequence cannot start twice.
      m_RopeTriggerImage.raycastTarget = false;
      // Chain: the rope rises, then after a 0.5 s delay the man drops and tilts to 1 degree. He
      // then swings between 1 and -1 degrees forever, and the chat opens with the second chat
      // entry.
      m_RopeTrans.DOLocalMoveY(530, 0.5f).OnComplete(() =>
      {
         m_ManTrans.DOLocalMoveY(370, 0.2f).SetDelay(.5f).OnComplete(() =>
      {
         m_ManTrans.DOLocalRotate(new Vector3(0, 0, 1), 2).OnComplete(() =>
        {
           m_ManTrans.DOLocalRotate(new Vector3(0, 0, -1), 4).SetLoops(-1, LoopType.Yoyo);
         m_Chat.OpenWindow(m_ChatDatas[1]);

        });

      });
      });
   }

   public void Btn_OpenDoor()
   {
      // A click after the key has been used moves on to the next mission.
      if (m_IsOpenDoor)
      {
         GameManager.Instance.GoNext();
      }
      else
      {
         if (m_Bag.m_SelectedItem != null && m_Bag.m_SelectedItem.m_Info.m_ItemName.Equals("Key"))
         {
            m_Bag.UseItem(true);
            m_DoorImage.DOFade(1, 1);
            m_IsOpenDoor = true;
         }
      }
   }

   public void Btn_Back()
   {
      m_ScalerTrans.localScale = Vector3.one;
      m_ScalerTrans.localPosition = Vector3.zero;
      // Leaving the zoom makes the knife unclickable; Btn_HandCartClick turns it back on only if
      // it was not taken.
      m_KnifeImage.raycastTarget = false;
      m_BtnBackGo.SetActive(false);
   }
}
