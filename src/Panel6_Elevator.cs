/*
 * Lets the player take the Corw item and use it on the elevator door over three clicks. The first
 * two clicks each fade in one door-open image, and the third hides this panel and uses up the
 * item.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Panel6_Elevator : MonoBehaviour
{

	public Image m_CrowImage;
	public Image m_DoorOpen1Image;
	public Image m_DoorOpen2Image;
	public Sprite m_CrowSprite;
	public Mission6 m_Mission;

	public void Btn_GetCrow()
	{
		m_Mission.m_Bag.GetItem(new ItemInfo("Corw", m_CrowSprite, ItemType.Normal));
		m_CrowImage.raycastTarget = false;
		m_CrowImage.DOFade(0, 1);
	}

	public void Btn_CrowDoor()
	{
		if (m_Mission.m_Bag.m_SelectedItem == null || m_Mission.m_Bag.m_SelectedItem.m_Info.m_ItemName.Equals("Corw") == false)
			return;
		// Tests for full alpha, so a click during the first image's fade completes that fade
		// instead of moving on.
		if (m_DoorOpen1Image.color.a != 1)
		{
			m_DoorOpen1Image.DOComplete();
			m_DoorOpen1Image.DOFade(1, 0.1f);
		}
		else if (m_DoorOpen2Image.color.a != 1)
		{
			m_DoorOpen2Image.DOFade(1, 0.1f);
		}
		else
		{
			gameObject.SetActive(false);
			m_Mission.m_Bag.UseItem(true);
		}
	}

}
