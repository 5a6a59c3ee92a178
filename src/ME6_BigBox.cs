/*
 * Big box in the washroom puzzle. Clicking it opens the ME6_Password panel with this box as its
 * owner; that panel pushes digits into ChangeNum and, on the right code, calls OpenBigBox. Opening
 * fades out the closed box and its number images, then fades in the tape and small box and makes
 * them clickable. The tape and small box each add their item to the mission bag. Init must receive
 * the owning Panel6_Service.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 6,厕所 彩蛋大盒子
/// </summary>
public class ME6_BigBox : MissionExtendsBase {
    //大盒子也就是绳子所捆绑的大盒子
    public Image m_BoxCloseImage;
    //拿到的小盒子
    public Image m_LittleBoxImage;
    //胶带
    public Image m_TapeImage;
    //盒子上显示的三个数字
    public Image[] m_BoxNumImages;
    //盒子上是3个数字底下的黑块
    public Image[] m_BoxNumMaskImages;

    //胶带的Icon
    public Sprite m_TapeSprite;
    //数字图片（0-9）
    public Sprite[] m_NumSprites;
    //小盒子的Icon
    public Sprite m_LittleBoxSprite;

    public GameObject m_MEPasswordGo;

    public Panel6_Service m_Panel { get; private set; }

    public override void Init(Object o) {
        m_Panel = (Panel6_Service)o;
    }

    //打开大盒子
    public void OpenBigBox() {
        //绳子没捆绑 2.可以拿胶带了  3.关闭盒子  4.打开小盒子   5..数字消失   6、显示胶带
        m_BoxCloseImage.raycastTarget = false;
        m_TapeImage.raycastTarget = true;
        m_LittleBoxImage.raycastTarget = true;
        // m_BoxNumMaskImages is indexed with the same i, so it needs at least as many entries as
        // m_BoxNumImages.
        for (int i = 0; i < m_BoxNumImages.Length; i++) {
            m_BoxNumImages[i].DOFade(0, 1f);
            m_BoxNumMaskImages[i].DOFade(0, 1f);
        }
        m_BoxCloseImage.DOFade(0, 1f);
        m_TapeImage.DOFade(1, 1f);
        m_LittleBoxImage.DOFade(1, 1f);
    }

    /// <summary>
    /// 根据传递过来的位置和数值，显示小数字
    /// </summary>
    /// <param name="index"></param>
    /// <param name="num"></param>
    public void ChangeNum(int index, int num) {
        // num must be 0 to 9 to index the ten digit sprites; ME6_Password keeps it in that range
        // with % 10.
        m_BoxNumImages[index].sprite = m_NumSprites[num];
    }


    //点击小盒子
    public void Btn_OpenLittleBox() {
        //将其添加到背包里
        m_Panel.m_Mission.m_Bag.GetItem(new ItemInfo("LittleBox", m_LittleBoxSprite, ItemType.MissionExtension));
        //提示拿道具
        Extension.GetItem(m_LittleBoxImage);
    }
    //进入弹出密码界面
    public void Btn_OpenBigBox() {
        UIRoot.Instance.OpenMissionExtends<ME6_Password>(m_MEPasswordGo, this);
    }
    //获取胶带
    public void Btn_GetTape() {
        m_Panel.m_Mission.m_Bag.GetItem(new ItemInfo("Tape", m_TapeSprite, ItemType.Combi));
        m_TapeImage.raycastTarget = false;
        m_TapeImage.DOFade(0, 1f);
    }


}
