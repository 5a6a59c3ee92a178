/*
 * Each time a selected TesttubeClear item is applied to the wall, the item is used and the next
 * image in m_PaintImages fades in over one second. m_NowIndex then advances, so the images appear
 * in array order.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 5,实验室 粉末  涂在墙上显示大小转换镜盒子密码
/// </summary>
public class ME5_Paint : MissionExtendsBase {

	public Image[] m_PaintImages;

	private Mission5 m_Mission;

	private int m_NowIndex;

	public override void Init(Object o) {
		m_Mission = (Mission5)o;
	}



	//点击涂墙
	public void Btn_SetPaint() {

		if (m_Mission.m_Bag.m_SelectedItem == null || !m_Mission.m_Bag.m_SelectedItem.m_Info.m_ItemName.Equals("TesttubeClear"))
			return;

		m_Mission.m_Bag.UseItem(true);

		m_PaintImages[m_NowIndex].DOFade(1, 1f);

		m_NowIndex++;

	}
}
