/*
 * Runs four letter dials in mission 9. Each click advances one dial through an eleven-letter list.
 * When the dials' texts read APTN, every dial image stops taking clicks, Mission9.m_IsOpenMatches
 * is set, and the tip image turns green.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Panel9_ControlMatches : MonoBehaviour
{
    public Text[] m_Texts;

    public Image[] m_Images;

    public Image m_TipImage;

    public Mission9 m_Mission;

    string[] m_keys = new string[] { "A", "M", "I", "N", "A", "V", "S", "P", "O", "R", "T" };

    int[] m_mykeys = new int[4];

    public void Btn_ItemClick(int index)
    {
        // Values cycle through 0..10, so 10 becomes 11 % 11 = 0. "A" sits at both index 0 and
        // index 4, so either one gives the first letter.
        m_mykeys[index] = ++m_mykeys[index] % 11;

        m_Texts[index].text = m_keys[m_mykeys[index]];

        string key = string.Empty;

        // The word is built from the displayed texts, so a dial's starting text in the scene
        // counts until that dial is clicked.
        for(int i =0; i < m_Texts.Length; i++)
        {
            key += m_Texts[i].text;
        }

        if(key.Equals("APTN"))
        {
            for(int i = 0; i < m_Images.Length; i++)
            {
                m_Images[i].raycastTarget = false;
            }

            m_Mission.m_IsOpenMatches = true;

            m_TipImage.color = Color.green;
        }
    }
}
