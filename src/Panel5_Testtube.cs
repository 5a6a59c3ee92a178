/*
 * Clicking the testtube adds a Testtube item with this sprite to the mission bag, then makes the
 * image unclickable and fades it out.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 5,实验室  挂载在试管上
/// </summary>
public class Panel5_Testtube : MonoBehaviour {
	//试管的图片
	public Image m_TesttubeImage;
	//试管物体和当前Icon试管是一样的
	public Sprite m_TesttubeSprite;

	public Mission5 m_Mission;

	//点击拿试管
	public void Btn_GetTesttube() {
		m_Mission.m_Bag.GetItem(new ItemInfo("Testtube", m_TesttubeSprite, ItemType.Normal));
		m_TesttubeImage.raycastTarget = false;
		m_TesttubeImage.DOFade(0, 1f);
	}
}
