/*
 * Lab level. It opens the beaker, wall paint and door keypad extension panels and hands out
 * testtube items. The player leaves through the door once ME5_Door's correct code has called
 * OpenDoor. The table works in three steps: the first click fades in the table and hidden
 * testtube, the next gives that testtube, and after that a click fades both out and disables the
 * table.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 5,实验室
/// </summary>
public class Mission5 : MissionBase {
	//实验室的门1
	public Image m_DoorImage;
	//试管2
	public Image m_Testube2Image;
	//试管2桌子
	public Image m_TableImage;
	//隐藏的试管3
	public Image m_Testube3Image;

	//试管
	public Sprite m_TesttubeSprite;


	//开门密码的彩蛋
	public GameObject m_MEDoorGo;
	//墙上字的彩蛋
	public GameObject m_MEPaintGo;
	

	//药管里的
	public GameObject[] m_MEBeakerGos;

	private bool m_IsOpen;
	/// <summary>
	/// 是否获得了第三根试管
	/// </summary>
	private bool m_IsGetTesttube;



	//打开门
	public void OpenDoor() {
		m_DoorImage.DOFade(1, 1f);
		m_IsOpen = true;
	}
	//打开试管
	public void Btn_OpenBeaker(int i) {
		// i indexes m_MEBeakerGos, so each beaker button must pass its own position in that array.
		UIRoot.Instance.OpenMissionExtends<ME5_Beaker>(m_MEBeakerGos[i],this);
	}
	//打开涂墙
	public void Btn_OpenPaint() {
		UIRoot.Instance.OpenMissionExtends<ME5_Paint>(m_MEPaintGo,this);
	}
	//点击拿试管2
	public void Btn_GetTesttube2() {
		m_Bag.GetItem(new ItemInfo("Testtube", m_TesttubeSprite, ItemType.Normal));
		m_Testube2Image.raycastTarget = false;
		m_Testube2Image.DOFade(0, 1f);
	}
	//点击桌子
	public void Btn_OpenTable() {
		if (m_IsGetTesttube) {
			m_TableImage.DOComplete();
			m_Testube3Image.DOComplete();
			m_TableImage.DOFade(0, 1f);
			m_Testube3Image.DOFade(0, 1f);
			m_TableImage.raycastTarget = false;
		} else {
			//显示隐藏
			if (m_TableImage.color.a == 1) {
				m_Bag.GetItem(new ItemInfo("Testtube", m_TesttubeSprite, ItemType.Normal));
				m_Testube3Image.DOFade(0, 1f);
				m_IsGetTesttube = true;
			} else {
				m_TableImage.DOComplete();
				m_Testube3Image.DOComplete();
				m_TableImage.DOFade(1, 1f);
				m_Testube3Image.DOFade(1, 1f);
			}
		}
	}
	//打开门
	public void Btn_OpenDoor() {
		if (m_IsOpen) {
			GameManager.Instance.GoNext();
		} else {
			//弹出密码
			UIRoot.Instance.OpenMissionExtends<ME5_Door>(m_MEDoorGo,this);
		}
	}
}
