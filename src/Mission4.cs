/*
 * Operating room level. It tracks whether the machine door is open, whether the toy is in the
 * X-ray machine and whether the key has been taken. Clicks either change its images or open
 * extension panels through UIRoot. The panel classes Panel4_Computer, Panel4_CupBoard and
 * Panel4_Table hold a Mission4 reference to reach the bag and these flags. Panel4_Computer also
 * receives SetToy and GetKey calls from the mission, so its screen follows the toy and key state.
 * Clicking the door leaves the level only after OpenDoor has run.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 4,手术室
/// </summary>
public class Mission4 : MissionBase {

	//机器盖
	public Image m_DoorLockImage;
	//机器门
	public Image m_DoorImage;
	//柜门
	public Image m_CurtainImage;
	//玩具
	public Image m_ToyImage;
	//电脑
	public Image m_ComputerImage;
	//X光下的玩具
	public Image m_XrayToyImage;
	//灯
	public Image m_LightImage;

	//玩具的图片
	public Sprite m_ToySprite;

	//放入玩具的彩蛋
	public GameObject m_MEXRayGo;

	//柜子里的
	public GameObject m_CupBoardGo;

	//机器门的彩蛋
	public GameObject m_MEDoorGo;

	//电脑里的
	public Panel4_Computer m_ComputerPanel;

	//是否已经放入玩具
	public bool m_IsSetToy { get; private set; }
	//是否获得了钥匙
	public bool m_IsGetKey { get; private set; }

	private bool m_IsOpenDoor;

	public override void Open() {
		base.Open();

		// The light fades out and back forever: -1 loops without end, and Yoyo reverses each pass.
		m_LightImage.DOFade(0, 3f).SetLoops(-1, LoopType.Yoyo);
	}

	//开关机
	public void OpenComputer(bool ison) {
		m_ComputerImage.color = ison ? Color.white : Color.clear;
	}

	//打开机器
	public void OpenDoor() {
		m_DoorLockImage.DOFade(0, 1f);
		m_DoorImage.DOFade(1, 1f);
		m_IsOpenDoor = true;
	}

	//获得钥匙
	public void GetKey() {
		m_IsGetKey = true;
		m_ComputerPanel.GetKey();
	}
	//点击门
	public void Btn_OpenDoor() {
		if (m_IsOpenDoor) {
			GameManager.Instance.GoNext();
		} else {
			//弹出密码
			UIRoot.Instance.OpenMissionExtends<ME4_Door>(m_MEDoorGo,this);
		}
	}

	//获取玩具
	public void Btn_GetToy() {
		m_ToyImage.raycastTarget = false;
		m_ToyImage.DOFade(0, 1f);
		m_Bag.GetItem(new ItemInfo("Toy", m_ToySprite, ItemType.Normal));
	}

	//往机器里面放玩具
	public void Btn_SetToy() {
		//如果已经放进去了就可以放大镜看
		if (m_IsSetToy) {
			//打开彩蛋
			UIRoot.Instance.OpenMissionExtends<ME4_XRay>(m_MEXRayGo,this);
		} else {
			//没玩具
			if (m_Bag.m_SelectedItem == null || !m_Bag.m_SelectedItem.m_Info.m_ItemName.Equals("Toy"))
				return;
			//放进去，移除玩具
			m_Bag.UseItem(true);
			//扫描图片显示
			m_XrayToyImage.DOFade(1, 1f);
			//变为true
			m_IsSetToy = true;
			//设置到Panel中
			m_ComputerPanel.SetToy();
		}
	}

	//拿纸条
	public void Btn_OpenCurtain() {
		//有帘子挡住，掀开帘子
		if (m_CurtainImage.color.a != 0) {
			// DOComplete jumps any running curtain tween to its end before the fade out starts.
			// Once alpha is exactly 0, the next click opens the cupboard instead.
			m_CurtainImage.DOComplete();
			m_CurtainImage.DOFade(0, 1f);
		} else
			//显示柜子
			m_CupBoardGo.SetActive(true);
	}
}


/// <summary>
/// 挂载在电脑上
/// </summary>
public class Panel4_Computer : MonoBehaviour {
	//电脑屏幕
	public Image m_ComputerImage;
	//开机按钮
	public Image m_StartButtonImage;
	//钥匙
	public Image m_KeyImage;
	//屏幕的图片
	public Sprite[] m_ComputerSprites;
	//登录的彩蛋
	public GameObject m_MEComputerGo;

	public Mission4 m_Mission;

	private bool m_IsStart;
	private bool m_IsLogin;
	private ME4_Computer m_MEComputer;

	//登录成功
	public void LoginedComputer() {
		m_StartButtonImage.raycastTarget = false;
		m_ComputerImage.raycastTarget = false;
		m_IsLogin = true;
		// Login shows sprite 3 when the toy is already in the machine, with the key visible only
		// until it is taken; otherwise it shows sprite 2.
		if (m_Mission.m_IsSetToy) {
			m_ComputerImage.sprite = m_ComputerSprites[3];
			if (m_Mission.m_IsGetKey) {
				m_KeyImage.color = Color.clear;
			} else {
				m_KeyImage.color = Color.white;
			}
		} else {
			m_ComputerImage.sprite = m_ComputerSprites[2];
		}
	}

	//放入了玩具
	public void SetToy() {
		// The screen updates only while the computer is on and logged in; otherwise
		// LoginedComputer applies the toy state later.
		if (m_IsStart && m_IsLogin) {
			m_ComputerImage.sprite = m_ComputerSprites[3];
			if (m_Mission.m_IsGetKey) {
				m_KeyImage.color = Color.clear;
			} else {
				m_KeyImage.color = Color.white;
			}
		}
	}

	//钥匙已拿走
	public void GetKey() {
		m_KeyImage.color = Color.clear;
	}

	//开关机按钮
	public void Btn_StartComputer() {
		// Killing both tweens stops a pending start-up chain, so its callbacks cannot override a
		// quick power off.
		m_ComputerImage.DOKill();
		m_StartButtonImage.DOKill();
		if (m_IsStart) {
			//关机
			m_Mission.OpenComputer(false);
			m_ComputerImage.raycastTarget = false;
			m_IsStart = false;
			// Powering off also logs out, so the next power on must log in again.
			m_IsLogin = false;
			m_ComputerImage.DOFade(0, 0.5f);
			m_StartButtonImage.DOFade(0, 0.5f);
		} else {
			//开机
			m_Mission.OpenComputer(true);
			m_IsStart = true;
			m_ComputerImage.sprite = m_ComputerSprites[0];
			// Start-up chain: the button fades in, then boot screen 0 fades in and out, then login
			// screen 1 fades in and becomes clickable.
			m_StartButtonImage.DOFade(1, 0.5f).OnComplete(() => {
				m_ComputerImage.DOFade(1, 1f).OnComplete(() => {
					m_ComputerImage.DOFade(0, 1f).OnComplete(() => {
						//显示登录界面
						m_ComputerImage.sprite = m_ComputerSprites[1];
						m_ComputerImage.raycastTarget = true;
						m_ComputerImage.DOFade(1, 1f);
					});
				});
			});
		}
	}

	//打开登录
	public void Btn_Login() {
		m_MEComputer = UIRoot.Instance.OpenMissionExtends<ME4_Computer>(m_MEComputerGo, this);
	}
}


/// <summary>
/// 挂载在柜子上
/// </summary>
public class Panel4_CupBoard : MonoBehaviour {
	//纸条图片
	public Image m_PaperImage;
	//纸条图片
	public Sprite m_PaperSprite;
	//放大的纸条图片
	public Sprite m_PaperBigSprite;

	//柜子骨头里
	public GameObject m_MEBone;

	public Mission4 m_Mission;

	//纸条点击
	public void Btn_GetPaper() {
		// Paper is a Tip item, so it carries a big sprite as well as its icon.
		m_Mission.m_Bag.GetItem(new ItemInfo("Paper", m_PaperSprite, ItemType.Tip, m_PaperBigSprite));
		m_PaperImage.raycastTarget = false;
		m_PaperImage.DOFade(0, 1f);
	}

	//打开骨头
	public void Btn_OpenBone() {
		UIRoot.Instance.OpenMissionExtends<ME4_Bone>(m_MEBone,this);
	}
}

/// <summary>
/// 闸刀
/// </summary>
public class Panel4_Table : MonoBehaviour {
	//柜门
	public Image m_TableImage;
	//点击触发器
	public Image m_TableTrigger;
	//显示
	public Image m_KnifeImage;
	//刀的Icon
	public Sprite m_KnifeSprite;

	public Mission4 m_Mission;
	//打开闸刀
	public void Btn_OpenTable() {
		// While the table is not fully opaque, a click shows the table and knife. Once alpha is
		// exactly 1, a click gives the knife and disables the trigger.
		if (m_TableImage.color.a != 1) {
			m_TableImage.DOComplete();
			m_KnifeImage.DOComplete();
			m_TableImage.DOFade(1, 1f);
			m_KnifeImage.DOFade(1, 1f);
		} else {
			m_Mission.m_Bag.GetItem(new ItemInfo("Knife", m_KnifeSprite, ItemType.Normal));
			m_TableTrigger.raycastTarget = false;
			m_KnifeImage.DOFade(0, 1f);
		}
	}
}
