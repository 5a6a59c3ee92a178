/*
 * Garbage panel in mission three: clicking the glove adds a GloveDirty item to the bag and fades
 * the glove out so it cannot be clicked again.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Panel3_Garbage : MonoBehaviour
{
   public Image m_GloveImage;

   public Sprite m_GloveSprite;
   public Mission3 m_Mission;

   public void Btn_GetGlove()
   {
      m_Mission.m_Bag.GetItem(new ItemInfo("GloveDirty", m_GloveSprite, ItemType.Normal, null));
      m_GloveImage.raycastTarget = false;
      m_GloveImage.DOFade(0, 1);
   }
}
