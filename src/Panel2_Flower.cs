/*
 * Flower panel in mission two. One click takes a combinable Paper item with a large sprite into
 * the bag, and another opens the swing password view with this panel as its owner.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Panel2_Flower : MonoBehaviour
{
   public Image m_PaperImage;
   public Sprite m_PaperSprite;
   public Sprite m_PaperBigSprite;
   public GameObject m_ME2SwingPassword;
   public Mission2 m_Mission;
   public void Btn_GetPaper()
   {
      Window_Bag _bag = WindowManager.Instance.GetWindow<Window_Bag>(WindowName.Window_Bag);

      // With no bag window found, the paper stays in the scene and remains clickable.
      if (_bag == null)
      {
         return;
      }

      _bag.GetItem(new ItemInfo("Paper", m_PaperSprite, ItemType.Combi, m_PaperBigSprite));
      m_PaperImage.raycastTarget = false;
      m_PaperImage.DOFade(0, 1);

   }

   public void Btn_OpenSwingPassword()
   {
      UIRoot.Instance.OpenMissionExtends<ME2_SwingPassword>(m_ME2SwingPassword, this);
   }
}
