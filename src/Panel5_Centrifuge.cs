/*
 * Centrifuge for three coloured testtubes. Red, Purple and Yellow bag items each fill a fixed slot
 * and are used up. Start works only with three set: it spins the slots, swaps each to the clear
 * sprite and, after two seconds, makes the take trigger clickable. Each later take adds a
 * TesttubeClear item and empties slots from the highest index down until none are left.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 5,实验室   挂载   离心机
/// </summary>
public class Panel5_Centrifuge : MonoBehaviour {
	//点击收货试管
	public Image m_GetTesttubeTrigger;
	//试管位置
	public Image[] m_TesttubeImages;
	//转动按钮
	public Image m_StartBtnImage;
	//可使用的试管
	public Sprite m_TesttubeClearSprite;
	//拿走的试管
	public Sprite m_TesttubeSprite;
	//彩色试管
	public Sprite[] m_TesttubeColorSprites;
	//空试管
	public Sprite m_TesttubeNoneSprite;

	public Mission5 m_Mission;
		
	private int m_setNums;

	private bool m_IsOver;

	//点击开始
	public void Btn_Start() {

		if (m_setNums != 3)
			return;

		m_StartBtnImage.DOFade(1, 0.1f);
		//设置后
		for (int i = 0; i < m_TesttubeImages.Length; i++) {
			//显示
			Image image = m_TesttubeImages[i];

			//每个旋转20次
			image.transform.DORotate(new Vector3(0, 0, -360), 0.1f, RotateMode.FastBeyond360).SetLoops(20);


			//延迟0.5秒，变半透明后换图显示
			image.DOFade(0.5f, 0.5f).SetDelay(0.5f).OnComplete(() => {
				image.sprite = m_TesttubeClearSprite;
				//改变图片
				image.DOFade(1, 0.5f);
			});

		}

		//延迟，完成!
		m_StartBtnImage.DOFade(0, 0.1f).SetDelay(2).OnComplete(() => {
			m_IsOver = true;
			m_GetTesttubeTrigger.raycastTarget = true;
		});

	}

	public void Btn_SetTesttube() {
		//转好了
		if (m_IsOver) {
			//替换当前道具为可用试管
			m_Mission.m_Bag.GetItem(new ItemInfo("TesttubeClear", m_TesttubeSprite, ItemType.Normal));
			//数量--
			m_setNums--;
			//改变试管图片
			m_TesttubeImages[m_setNums].sprite = m_TesttubeNoneSprite;

			//如果设置完毕，不加载点击触发器
			if (m_setNums == 0)
				m_GetTesttubeTrigger.raycastTarget = false;
		} else {
			if (m_Mission.m_Bag.m_SelectedItem == null)
				return;

			switch (m_Mission.m_Bag.m_SelectedItem.m_Info.m_ItemName) {
				case "Red":
					//红试管放到当前位置去
					m_TesttubeImages[0].sprite = m_TesttubeColorSprites[0];
					// Slots are fixed per colour, so Red, Yellow and Purple fill slots 0, 1 and 2.
					m_setNums++;
					break;
				case "Purple":
					//紫试管放到当前位置去
					m_TesttubeImages[2].sprite = m_TesttubeColorSprites[2];
					m_setNums++;
					break;
				case "Yellow":
					//黄试管放到当前位置去
					m_TesttubeImages[1].sprite = m_TesttubeColorSprites[1];
					m_setNums++;
					break;
				default:
					return;
			}

			//最后移除数量
			m_Mission.m_Bag.UseItem(true);
		}
	}
}
