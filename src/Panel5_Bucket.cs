/*
 * If a selected item is not TesttubeClear, clicking the bucket renames it back to Testtube with
 * this sprite, refreshes it and uses it; with nothing selected it does nothing.
 */
using UnityEngine;

/// <summary>
/// 挂载 桶
/// </summary>
public class Panel5_Bucket : MonoBehaviour {

	public Sprite m_Sprite;

	public Mission5 m_Mission;

	//点击清空试管
	public void Btn_Clear() {
			
		if (m_Mission.m_Bag.m_SelectedItem == null)
			return;
		if (m_Mission.m_Bag.m_SelectedItem.m_Info.m_ItemName.Equals("TesttubeClear"))
			return;

		ItemInfo info = m_Mission.m_Bag.m_SelectedItem.m_Info;
		info.m_ItemName = "Testtube";
		info.m_Sprite = m_Sprite;
		m_Mission.m_Bag.m_SelectedItem.Refresh(info);

		m_Mission.m_Bag.UseItem(false);
	}
}
