/*
 * Handles the four-digit lock of the little box. Each click on a wheel advances its digit, scrolls
 * its number strip and mirrors the digit on ME10_LittleBox. When the four digits, joined in order,
 * equal m_correctKey, input is locked and the box opens after the scroll ends.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ME10_Password : MissionExtendsBase
{
    public Image[] m_BoxNumBigImages;
    public RectTransform[] m_BoxNumTrans;
    private ME10_LittleBox m_panel;
    private int[] m_myKeys = new int[4];
    private string m_correctKey = "3579";

    public override void Init(Object o)
    {
        m_panel = (ME10_LittleBox)o;
    }

    public void Btn_PasswordClick(int index)
    {
        m_myKeys[index] += 1;

        // Digits wrap, so 9 plus one becomes 0 and the strip returns to y 0; digit 2 places it at
        // y 380.
        m_myKeys[index] %= 10;

        Tweener tweener = m_BoxNumTrans[index].DOAnchorPosY(m_myKeys[index] * 190, 0.1f);

        m_panel.ChangeNum(index, m_myKeys[index]);

        string keys = string.Empty;

        for (int i = 0; i < m_myKeys.Length; i++)
        {
            keys += m_myKeys[i];
        }

        if (keys.Equals(m_correctKey))
        {
            for (int i = 0; i < m_BoxNumBigImages.Length; i++)
            {
                m_BoxNumBigImages[i].raycastTarget = false;
            }
            // Closing waits for the 0.1 s scroll, so the last digit is seen in place first.
            tweener.OnComplete(()=> 
            {
                UIRoot.Instance.Btn_MissionExtendsClose();
                m_panel.OpenBigBox();
            });
        }
    }
}
