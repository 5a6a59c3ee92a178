/*
 * Box panel in mission three. Using the knife spins its two screws and then lifts the cover. The
 * player can then take the Paper, ELine and Key items, and each fades out and stops taking clicks.
 * Btn_OpenPassword opens the ME3_Password lock with this panel as its owner. When solved, that
 * lock moves m_keyCoverTrans and m_KeyTrans.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Panel3_Box : MonoBehaviour
{
   public Image[] m_StrewImages;
   public Image m_PaperImage;
   public Image m_StrewTriggerImage;
   public Image m_ELineImage;
   public Transform m_CoverTrans;
   public Transform m_KeyTrans;
   /// <summary>
   /// Moved down by ME3_Password once its code is solved.
   /// </summary>
   public Transform m_keyCoverTrans;

   public Sprite m_PaperSprite;
   public Sprite m_ELineSprite;
   public Sprite m_KeySprite;

   public GameObject m_ME3Password;

   public Mission3 m_Mission;
   public void Btn_OpenBox()
   {
      if (m_Mission.m_Bag.m_SelectedItem != null && m_Mission.m_Bag.m_SelectedItem.m_Info.m_ItemName.Equals("Knife"))
      {
         m_Mission.m_Bag.UseItem(true);
         // Screws stop taking clicks once the knife is used.
         this.m_StrewTriggerImage.raycastTarget = false;
         // 980 degrees with FastBeyond360 spins more than two full turns instead of taking the
         // shortest path.
         m_StrewImages[0].transform.DORotate(new Vector3(0, 0, 980), 1, RotateMode.FastBeyond360);
         // Only this tween has OnComplete; both last 1 s, so the cover lifts as both screws stop.
         m_StrewImages[1].transform.DORotate(new Vector3(0, 0, 980), 1, RotateMode.FastBeyond360).OnComplete(() =>
        {
           m_CoverTrans.DOLocalMoveY(520, 0.5f);
           m_StrewImages[0].DOFade(0, 1);
            m_StrewImages[1].DOFade(0, 1);
        });
      }
   }

   public void Btn_GetPaper()
   {
      m_Mission.m_Bag.GetItem(new ItemInfo("Paper", m_PaperSprite, ItemType.Normal, null));
      m_PaperImage.DOFade(0, 1);
      m_PaperImage.raycastTarget = false;
   }

   public void Btn_GetELine()
   {
      m_Mission.m_Bag.GetItem(new ItemInfo("ELine", m_ELineSprite, ItemType.Normal, null));
      m_ELineImage.DOFade(0, 1);
      m_ELineImage.raycastTarget = false;
   }

   public void Btn_GetKey()
   {
      m_Mission.m_Bag.GetItem(new ItemInfo("Key", m_KeySprite, ItemType.Normal, null));
      // The key's image is on the key transform itself.
      Image _image = m_KeyTrans.GetComponent<Image>();
      _image.raycastTarget = false;
      _image.DOFade(0, 1);
   }

   public void Btn_OpenPassword()
   {
      UIRoot.Instance.OpenMissionExtends<ME3_Password>(m_ME3Password, this);
   }
}
