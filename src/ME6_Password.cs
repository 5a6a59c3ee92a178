/*
 * Four-digit wheel lock opened from ME6_BigBox. Each click advances one wheel from 0 to 9, slides
 * its strip by 190 units per step and mirrors the digit on the big box. It then compares the
 * joined digits with the stored code. On a match the wheels stop taking clicks, and once the last
 * slide finishes the panel closes and the big box opens.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 6,厕所 彩蛋填密码
/// </summary>
public class ME6_Password : MissionExtendsBase {

	//密码的滑动界面的图片数组
	public Image[] m_BoxNumBigImages;
	
	//大密码框里面的坐标
	public RectTransform[] m_BoxNumTrans;
	
	//新建存储密码的数组
	private int[] m_myKeys = new int[4];
	//正确的密码为3，6,8,9
	private string m_correctKey = "3689";

	//密码框彩蛋
	private ME6_BigBox m_panel;

	public override void Init(Object o) {
		m_panel = (ME6_BigBox)o;
	}

	public void Btn_PasswordClick(int index) {

		//数值+1，%10，值为0-9
		m_myKeys[index] = (++m_myKeys[index]) % 10;
		//每个数值偏移190
		Tweener tweener = m_BoxNumTrans[index].DOAnchorPosY((m_myKeys[index]) * 190, 0.1f);
		//0-9
		m_panel.ChangeNum(index, m_myKeys[index]);

		//拼接当前密码字符串
		string myKeyStr = string.Empty;
		for (int i = 0; i < m_myKeys.Length; i++) {
			myKeyStr += m_myKeys[i].ToString();
		}
		//判断
		if (myKeyStr.Equals(m_correctKey)) {
			for (int i = 0; i < m_BoxNumBigImages.Length; i++) {
				m_BoxNumBigImages[i].raycastTarget = false;
			}

			//删除密码界面
			tweener.OnComplete(() => {
				UIRoot.Instance.Btn_MissionExtendsClose();
					//打开大盒子
					m_panel.OpenBigBox();
			});

		}
	}
}
