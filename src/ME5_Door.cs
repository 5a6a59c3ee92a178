/*
 * Keypad for the lab door. Each button click appends its string to the entered key and shows it.
 * When the key equals the stored code, every button stops taking raycasts, the extension panel
 * closes and Mission5.OpenDoor runs. Clear and Back edit the entered key.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 5,实验室 彩蛋门密码
/// </summary>
public class ME5_Door : MissionExtendsBase {
	//按键区域
	public Image[] m_ButtonTrigers;
	//按键区文字
	public Text m_PasswordText;

	private Mission5 m_Mission;

	private string m_mykey = string.Empty;
	private string m_correctKey = "675248";

	public override void Init(Object o) {
		m_Mission = (Mission5)o;
	}
		


	//按键被点击
	public void Btn_ItemClick(string num) {
		m_mykey += num;
		m_PasswordText.text = m_mykey;

		if (m_mykey.Equals(m_correctKey)) {
			for (int i = 0; i < m_ButtonTrigers.Length; i++) {
				m_ButtonTrigers[i].raycastTarget = false;
			}
			//函数关闭彩蛋
			UIRoot.Instance.Btn_MissionExtendsClose();
			m_Mission.OpenDoor();
		}
	}
		
	//清空键盘
	public void Btn_Clear() {
		m_PasswordText.text = m_mykey = string.Empty;
	}
	//退一个文字
	public void Btn_Back() {
		if (m_mykey.Length >= 1) {
			m_PasswordText.text = m_mykey = m_mykey.Remove(m_mykey.Length - 1);
		}
	}
}
