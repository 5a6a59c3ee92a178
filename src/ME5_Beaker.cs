/*
 * Mixes a selected bag item into a beaker whose colour is m_BeakerColor. When the item's name
 * parses as a different BeakerColor, the two enum values are added to get the mixed colour. That
 * colour picks a testtube sprite and a new item name, and the item is then refreshed and used
 * through the mission bag. Init must run first so m_Mission is set.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 5,实验室 扩展任务烧杯
/// </summary>
public class ME5_Beaker : MissionExtendsBase {
	public Sprite[] m_TesttubeSprites;
	public BeakerColor m_BeakerColor;

	private Mission5 m_Mission;

	public override void Init(Object o) {
		m_Mission = (Mission5)o;
	}

	public void Btn_GetColor() {

		//没有选中或者列表中没这样的颜色
		if (m_Mission.m_Bag.m_SelectedItem == null || !System.Enum.IsDefined(typeof(BeakerColor), m_Mission.m_Bag.m_SelectedItem.m_Info.m_ItemName))
			return;

		//获得当前选中的道具
		BeakerColor nowColor = (BeakerColor)System.Enum.Parse(typeof(BeakerColor), m_Mission.m_Bag.m_SelectedItem.m_Info.m_ItemName);
		//如果相同，什么不做
		if (nowColor == m_BeakerColor)
			return;
		//获得混合颜色最终结果
		BeakerColor addColor = (BeakerColor)((int)nowColor + (int)m_BeakerColor);

		Sprite sp;
		// colorName starts as the enum name of the sum; only the default case replaces it.
		string colorName = addColor.ToString();

		//根据混合颜色原理自己判断,这里用的机械码方式
		switch (addColor) {
			case BeakerColor.Red:
				sp = m_TesttubeSprites[0];
				break;
			case BeakerColor.Blue:
				sp = m_TesttubeSprites[1];
				break;
			case BeakerColor.Green:
				sp = m_TesttubeSprites[2];
				break;
			case BeakerColor.Purple:
				sp = m_TesttubeSprites[3];
				break;
			case BeakerColor.Yellow:
				sp = m_TesttubeSprites[4];
				break;
			case BeakerColor.Navy:
				sp = m_TesttubeSprites[5];
				break;
			// Any sum that matches none of the listed colours, including a value that is no
			// defined member, becomes Black and uses the seventh sprite.
			default:
				sp = m_TesttubeSprites[6];
				colorName = "Black";
				break;
		}

		//获得当前道具信息并重新设置
		ItemInfo info = m_Mission.m_Bag.m_SelectedItem.m_Info;
		info.m_Sprite = sp;
		info.m_ItemName = colorName;
		m_Mission.m_Bag.m_SelectedItem.Refresh(info);
		//使用
		m_Mission.m_Bag.UseItem(false);
	}
}
