/*
 * Drives the close-up view of the little box. ME10_Password reports each digit through ChangeNum
 * and, once solved, calls OpenBigBox, which fades out the digit display and the lid and makes the
 * key clickable. Taking the key adds it to the bag, removes the LittleBox item and closes the
 * view.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ME10_LittleBox : MissionExtendsBase
{
    public Image m_BoxCloseImage;
    public Image m_KeyImage;
    public Image[] m_BoxNumImages;
    public Image[] m_BoxNumMaskImages;
    public Sprite[] m_NumSprites;
    public Sprite m_KeySprite;
    public GameObject m_MEPasswordGo;

    public Mission10 m_Mission { get; private set; }

    public override void Init(Object o)
    {
        m_Mission = (Mission10)o;
    }

    /// <summary>
    /// Besides the base close, this tells the bag that the extension view is gone and jumps any
    /// running key tween to its end.
    /// </summary>
    public override void Close()
    {
        base.Close();
        m_Mission.m_Bag.MEClose();
        m_KeyImage.DOComplete();
    }

    public void OpenBigBox()
    {
        m_BoxCloseImage.raycastTarget = false;
        m_KeyImage.raycastTarget = true;
        // m_BoxNumMaskImages must be at least as long as m_BoxNumImages, since both are read with
        // the same index.
        for (int i = 0; i < m_BoxNumImages.Length; i++)
        {
            m_BoxNumImages[i].DOFade(0, 1);
            m_BoxNumMaskImages[i].DOFade(0, 1);
        }
        m_BoxCloseImage.DOFade(0, 1);
        m_KeyImage.DOFade(1, 1);
    }

    /// <summary>
    /// num is a digit from 0 to 9 sent by the password panel and is used directly as an index into
    /// m_NumSprites.
    /// </summary>
    public void ChangeNum(int index, int num)
    {
        m_BoxNumImages[index].sprite = m_NumSprites[num];
    }

    public void Btn_GetKey()
    {
        m_Mission.m_Bag.GetItem(new ItemInfo("Key", m_KeySprite, ItemType.Normal, null));
        m_KeyImage.GetItem(() => 
        {
            BagItem item;
            if (m_Mission.m_Bag.HasItem("LittleBox",out item))
                m_Mission.m_Bag.DeleteItem(item);

            UIRoot.Instance.Btn_MissionExtendsClose();
        });
    }

    public void Btn_OpenBox()
    {
        UIRoot.Instance.OpenMissionExtends<ME6_Password>(m_MEPasswordGo, this);
    }
}
