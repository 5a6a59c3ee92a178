/*
 * Runs the box puzzle panel for Mission9. Each of four clickable shapes cycles through five
 * sprites. When the digit string of their states matches m_correctKey, the shapes fade out, the
 * cover fades, and the card becomes clickable. Taking the card adds it to the bag, removes the Box
 * item, and closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ME9_Box : MissionExtendsBase
{
    public Image m_CardImage;

    public Image m_CloseImage;

    public Image[] m_ItemImages;

    public Sprite[] m_ItemSprites;

    public Sprite m_CardSprite;

    Mission9 m_mission;

    int[] m_myKey = new int[4];

    string m_correctKey = "2410";

    public override void Init(Object o)
    {
        m_mission = (Mission9)o;
    }

    public override void Close()
    {
        base.Close();

        // Close also notifies the bag through MEClose and finishes any running card tween.
        m_mission.m_Bag.MEClose();

        m_CardImage.DOComplete();
    }

    //点击几何体
    public void Btn_ItemClick(int index)
    {
        // The prefix increment followed by modulo keeps each slot in the range 0..4. For example,
        // 4 becomes 5 % 5 = 0. m_ItemSprites therefore needs at least five sprites.
        m_myKey[index] = ++m_myKey[index] % 5;

        m_ItemImages[index].sprite = m_ItemSprites[m_myKey[index]];

        string keys = string.Empty;

        // Digits are appended in slot order. For example, slot states {2,4,1,0} produce the string
        // "2410".
        for(int i = 0; i < m_myKey.Length; i++)
        {
            keys += m_myKey[i];
        }

        if(keys.Equals(m_correctKey))
        {
            for(int i = 0; i < m_ItemImages.Length; i++)
            {
                m_ItemImages[i].GetItem();
            }

            m_CloseImage.DOFade(0, 1);

            m_CardImage.raycastTarget = true;
        }
    }

    public void Btn_GetCard()
    {
        m_mission.m_Bag.GetItem(new ItemInfo("Card", m_CardSprite));

        m_CardImage.GetItem(()=> 
        {
            BagItem item;

            if(m_mission.m_Bag.HasItem("Box", out item))
            {
                m_mission.m_Bag.DeleteItem(item);
            }

            UIRoot.Instance.Btn_MissionExtendsClose();
        });
    }
}
