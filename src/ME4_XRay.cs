/*
 * X-ray view of a toy in mission four that needs two clicks. With the knife selected, the first
 * click uses up the knife and fades in the broken toy and a key. A later click puts a Key item in
 * the bag, fades the key out and calls the mission's GetKey.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ME4_XRay : MissionExtendsBase
{
   public Image m_ToyImage;
   public Image m_ToyBrokenImage;
   public Image m_KeyImage;
   public Sprite m_KeySprite;

   private bool m_IsKninfeToy;

   public void Btn_KnifeToy()
   {
      Mission4 mission = (Mission4)this.m_Object;
      if (m_IsKninfeToy)
      {
         mission.m_Bag.GetItem(new ItemInfo("Key", m_KeySprite, ItemType.Normal, null));
         m_ToyBrokenImage.raycastTarget = false;
         m_KeyImage.DOFade(0, 1);
         mission.GetKey();
      }
      else
      {
         if (mission.m_Bag.m_SelectedItem != null && mission.m_Bag.m_SelectedItem.m_Info.m_ItemName.Equals("Knife"))
         {
            mission.m_Bag.UseItem(true);
            m_ToyBrokenImage.DOFade(1, 1);
            m_KeyImage.DOFade(1, 1);
            m_IsKninfeToy = true;
         }
      }
   }
}
