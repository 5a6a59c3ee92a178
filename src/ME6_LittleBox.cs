/*
 * Rotating dial lock on the small box. Four dials each hold a position from 0 to 3. A click turns
 * the clicked dial plus two others and rotates their transforms to match. When the joined
 * positions equal the stored code, the dials lock and the key is revealed. Taking the key adds it
 * to the bag; after its fade, the key also removes the LittleBox item and closes the panel.
 * OnEnable resets the dials until the lock is solved, and Close finishes the key fade and notifies
 * the bag.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 6,厕所 彩蛋小盒子
/// </summary>
public class ME6_LittleBox : MissionExtendsBase {
	//有钥匙的底座
	public Image m_KeyBottonImage;
	//钥匙
	public Image m_KeyImage;
	//转动按钮组
	public Image[] m_RotateTrigers;

	//钥匙的Icon
	public Sprite m_KeySprite;
	//旋转的组件
	public Transform[] m_RotateTrans;

	private Mission6 m_mission;

	private bool m_isCorrect;
	private int[] m_myKeys = new int[] { 3, 0, 0, 3 };
	private string m_correctKey = "0220";

	public override void Init(Object o) {
		m_mission = (Mission6)o;
	}

	public override void Close() {
		base.Close();
		m_mission.m_Bag.MEClose();

		//如果在没关闭的时候拖到了物体中，强制补全
		m_KeyImage.DOComplete();
	}

	//转动
	public void Btn_RotateClick(int index) {
		int temp;
		int temp2;
		//上左下右
		int _action = (index == 0 || index == 3) ? 1 : -1;
		//如果点击的是上和左，其他可以随着顺序改，如果点击的是下右，顺序要反
		if (_action == 1) {
			// Index 0 or 3 also turns dials 2 and 1, while index 1 or 2 turns dials 0 and 3. For
			// example, clicking 1 from the start state {3,0,0,3} gives {0,1,0,0}.
			temp = 2;
			temp2 = 1;
		} else {
			temp = 0;
			temp2 = 3;
		}

		//转动数按照顺序轮回 0--3
		m_myKeys[index] = (++m_myKeys[index]) % 4;
		m_myKeys[temp] = (++m_myKeys[temp]) % 4;
		m_myKeys[temp2] = (++m_myKeys[temp2]) % 4;


		//动画完成
		m_RotateTrans[index].DOComplete();
		m_RotateTrans[temp].DOComplete();
		m_RotateTrans[temp2].DOComplete();

		//旋转角度 0/-90/-180/-270;
		m_RotateTrans[index].DORotate(new Vector3(0, 0, m_myKeys[index] * -90), 0.1f, RotateMode.Fast);
		m_RotateTrans[temp].DORotate(new Vector3(0, 0, m_myKeys[temp] * -90), 0.1f, RotateMode.Fast);
		m_RotateTrans[temp2].DORotate(new Vector3(0, 0, m_myKeys[temp2] * -90), 0.1f, RotateMode.Fast);


		//声明一个返回密码字符串
		string myKey = string.Empty;
		for (int i = 0; i < m_myKeys.Length; i++) {
			myKey += m_myKeys[i].ToString();
		}

		//如果匹配
		if (myKey.Equals(m_correctKey)) {
			m_isCorrect = true;
			//触发不再移动
			for (int i = 0; i < m_RotateTrigers.Length; i++) {
				m_RotateTrigers[i].raycastTarget = false;
			}
			//显示底座和钥匙
			m_KeyBottonImage.DOFade(1, 1f);
			m_KeyImage.DOFade(1, 1f);
			m_KeyImage.raycastTarget = true;
		}
	}
	//钥匙被点击了
	public void Btn_GetKey() {
		//获取钥匙道具------钥匙隐藏
		m_mission.m_Bag.GetItem(new ItemInfo("Key", m_KeySprite, ItemType.Normal));
		m_KeyImage.raycastTarget = false;
		//1秒后消失
		m_KeyImage.DOFade(0, 1f).OnComplete(delegate {
			//如果当前包里有小盒子，就移除并返回
			BagItem item;
			if (m_mission.m_Bag.HasItem("LittleBox", out item)) {
				m_mission.m_Bag.DeleteItem(item);
			}
			//删除UI
			UIRoot.Instance.Btn_MissionExtendsClose();
		});
	}
	//进入时还原位置
	private void OnEnable() {
		if (!m_isCorrect) {
			m_RotateTrans[0].rotation = Quaternion.Euler(0, 0, -270);
			m_RotateTrans[1].rotation = Quaternion.identity;
			m_RotateTrans[2].rotation = Quaternion.identity;
			m_RotateTrans[3].rotation = Quaternion.Euler(0, 0, -270);

			// The start positions of 3 match the -270 degree rotations set above. Because
			// m_isCorrect is checked first, a solved box keeps its dials when reopened.
			m_myKeys = new int[] { 3, 0, 0, 3 };
		}
	}
}
