/*
 * Sink in mission three. Clicking the tap toggles running water. When it turns on, the clean water
 * fades to half and becomes clickable; when it turns off, both water images fade out. Using
 * GloveDirty on clickable water swaps it for GloveClean and fades in the glove. The water then
 * turns dirty and the glove shakes before fading away.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Panel3_Water : MonoBehaviour
{
   public Image m_WaterHandImage;
   public Image m_WaterCleanImage;
   public Image m_WaterDirtyImage;
   public Image m_GloveImage;

   public Sprite m_GloveSprite;
   public Sprite m_GloveBigSprite;
   public Mission3 m_Mission;
   /// <summary>
   /// True while the water runs.
   /// </summary>
   private bool m_handOpen;

   public void Btn_WaterHandClick()
   {
      // The tap stays unclickable until its fade ends, so toggles cannot overlap.
      m_WaterHandImage.raycastTarget = false;
      // Stops any clean-water fade still running, so the new fade starts from the current alpha.
      m_WaterCleanImage.DOKill(false);

      if (m_handOpen)
      {

         m_WaterHandImage.DOFade(0, 0.25f).OnComplete(() =>
        {
           m_WaterHandImage.raycastTarget = true;
        });
         m_WaterCleanImage.DOFade(0, 1);
         m_WaterDirtyImage.DOFade(0, 1);
         m_WaterCleanImage.raycastTarget = false;
      }
      else
      {
         m_WaterHandImage.DOFade(1, 0.25f).OnComplete(() =>
        {
           m_WaterHandImage.raycastTarget = true;
        });
         m_WaterCleanImage.DOFade(0.5f, 1).OnComplete(() =>
        {
           m_WaterCleanImage.raycastTarget = true;
        });

      }

      // Flipped after both branches, so the branch taken reflects the state before the click.
      m_handOpen = !m_handOpen;
   }

   public void Btn_CleanGlove()
   {
      if (m_Mission.m_Bag.m_SelectedItem != null && m_Mission.m_Bag.m_SelectedItem.m_Info.m_ItemName.Equals("GloveDirty"))
      {
         m_Mission.m_Bag.UseItem(true);
         m_Mission.m_Bag.GetItem(new ItemInfo("GloveClean", m_GloveSprite, ItemType.Normal, null));
         // The water stops taking clicks until the tap is turned on again.
         m_WaterCleanImage.raycastTarget = false;
         m_GloveImage.DOFade(1, 0.5f).OnComplete(() =>
        {
           m_WaterDirtyImage.DOFade(0.5f, 1);
           m_WaterCleanImage.DOFade(0, 0.5f).OnComplete(() =>
             {
                // The sprite swaps to the large glove once the clean water has faded.
                m_GloveImage.sprite = m_GloveBigSprite;
             });
           (m_GloveImage.transform as RectTransform).DOPunchAnchorPos(new Vector2(-200, 0), 3, 2, 0, false).OnComplete(() =>
             {
                 m_GloveImage.DOFade(0, 1);
             });
        });
      }
   }
}
