/*
 * Five-wheel combination lock shown over the box panel. Each click rolls one digit wheel and
 * slides its strip to that digit. Once the wheels read 75236, the wheels stop taking clicks. After
 * half a second this view closes and the box's key cover slides down, then the key moves into
 * place.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class ME3_Password : MissionExtendsBase
{
   public Image[] m_NumTriggerImages;
   public Transform[] m_NumTrans;

   /// <summary>
   /// One digit per wheel, each kept in 0..9.
   /// </summary>
   private int[] m_myKeys = new int[5];

   public void Btn_LockItemClick(int index)
   {
      m_myKeys[index]++;
      // Wraps 9 back to 0.
      m_myKeys[index] %= 10;
      // Strip offset per digit: 0 sits at -720, 3 at -240 and 9 at 720.
      m_NumTrans[index].DOLocalMoveY(-720 + 160 * m_myKeys[index], 0.1f);

      string strResult = m_myKeys[0].ToString() + m_myKeys[1].ToString() + m_myKeys[2].ToString() + m_myKeys[3].ToString() + m_myKeys[4].ToString();

      if (strResult.Equals("75236"))
      {
         for (int i = 0; i < m_NumTriggerImages.Length; i++)
         {
            m_NumTriggerImages[i].raycastTarget = false;
         }
         CoroutineManager.Instance.DelayAction(0.5f, () =>
         {
            UIRoot.Instance.Btn_MissionExtendsClose();
            // The cast needs m_Object to be a Panel3_Box; Panel3_Box.Btn_OpenPassword passes
            // itself when it opens this view.
            Panel3_Box _panel = (Panel3_Box)m_Object;
            _panel.m_keyCoverTrans.DOLocalMoveY(-285, 1).OnComplete(() =>
            {
               _panel.m_KeyTrans.DOLocalMove(Vector3.zero, 0.5f);
            });
         });
      }


   }
}
