/*
 * Runs the bag window: a scrolling column of reusable BagItem slots, a big-icon preview panel, and
 * the combining or splitting of items. Init builds five slots. GetItem fills an empty slot or adds
 * one, and RemoveItem empties a slot. Sort then pushes empty slots below filled ones. m_ItemCount
 * counts filled items and drives the scroll offset once more than five are held. SelectItem tracks
 * the current selection and the pending first part (m_lastItemSelect). Btn_BigIconClick uses both
 * to look up a combine or split recipe in the current mission, then swaps the source items for the
 * result.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using DG.Tweening;

public class Window_Bag : WindowBase
{
    /// <summary>
    /// Preview image; its colour turns clear when an animation object is shown instead of the
    /// sprite, and OpenBig sets it back to white.
    /// </summary>
    public Image m_BigIcon;
    public ScrollRect m_ScroolRect;
    public RectTransform m_VerticalTrans;
    public GameObject m_BigGo;
    public GameObject m_BagItemPrefab;

    /// <summary>
    /// Slots created by Init, and the number of filled items that fit before the list scrolls.
    /// </summary>
    private const int ItemCount = 5;

    private VerticalLayoutGroup m_VerticalLayout;
    /// <summary>
    /// Every slot ever created, in creation order; slots are emptied and reused, never destroyed,
    /// and sibling order rather than list order sets where each one shows.
    /// </summary>
    private List<BagItem> m_items = new List<BagItem>();
    /// <summary>
    /// First part of a pending combination; cleared by OpenBig, Btn_CloseBig and after each
    /// combination.
    /// </summary>
    private BagItem m_lastItemSelect;
    public BagItem m_SelectedItem { get; private set; }
    /// <summary>
    /// Filled-item count: GetItem adds one, RemoveItem subtracts one, Clear resets it to zero.
    /// </summary>
    private int m_ItemCount { get; set; }

    /// <summary>
    /// Animation object spawned by Btn_BigIconClick; destroyed before any new preview or animation
    /// and on closing the preview.
    /// </summary>
    private GameObject m_AnimGo;

    public override void Init(WindowManager manager, WindowName name)
    {
        base.Init(manager, name);
        for (int i = 0; i < ItemCount; i++)
        {
            AddItem();
        }
        m_VerticalLayout = m_VerticalTrans.GetComponent<VerticalLayoutGroup>();
    }

    /// <summary>
    /// Example: Combi A is selected with its preview open, then Combi B is clicked; A is kept as
    /// m_lastItemSelect and B becomes selected, so a click on the big icon tries to combine A with
    /// B.
    /// </summary>
    public void SelectItem(BagItem item)
    {
        ItemInfo info = item.m_Info;

        if (m_SelectedItem == null)
        {
            if (info.m_ItemType == ItemType.Combi ||
                info.m_ItemType == ItemType.Split ||
                info.m_ItemType == ItemType.Tip)
            {
                if (info.m_BigSprite != null)
                {
                    OpenBig(info);
                }
            }
            else if (info.m_ItemType == ItemType.MissionExtension)
            {
                OpenMissionExtends(item.m_Info);
            }
        }
        else
        {
            m_SelectedItem.UnSelect();

            if (m_SelectedItem.m_Info.m_ItemType == ItemType.MissionExtension)
            {
                // The selection is saved and restored around the close call, so the same-item
                // check below still compares against the previous selection.
                var temp = m_SelectedItem;
                UIRoot.Instance.Btn_MissionExtendsClose();
                m_SelectedItem = temp;
            }

            // Clicking the already selected item toggles it off and closes the preview.
            if (m_SelectedItem == item)
            {
                Btn_CloseBig();
                m_SelectedItem = null;
                return;
            }

            if (info.m_ItemType == ItemType.Tip)
            {
                OpenBig(info);
            }
            else if (info.m_ItemType == ItemType.Split)
            {
                OpenBig(info);
            }
            else if (info.m_ItemType == ItemType.Combi)
            {
                // If the previous Combi had no preview, the new item's preview is shown; otherwise
                // that preview stays and the previous item becomes the first part.
                if (m_SelectedItem.m_Info.m_ItemType == ItemType.Combi)
                {
                    if (m_SelectedItem.m_Info.m_BigSprite == null)
                    {
                        OpenBig(info);
                    }
                    else
                    {
                        m_lastItemSelect = m_SelectedItem;
                    }
                }
                else if (info.m_BigSprite != null)
                {
                    OpenBig(info);
                }
            }
            else if (info.m_ItemType == ItemType.MissionExtension)
            {
                Btn_CloseBig();
                OpenMissionExtends(item.m_Info);
            }
            else
            {
                Btn_CloseBig();
            }
        }

        // Reached by every path except the toggle-off return above.
        m_SelectedItem = item;
        m_SelectedItem.Select();
    }

    /// <summary>
    /// Slot preference: an empty visible slot, then any empty slot, even a hidden one, then a new
    /// slot. Example with spacing 100 and a seventh item: target = (7 - 5) * 100 = 200, so the
    /// column tweens to Y 200 over 0.1 s.
    /// </summary>
    public BagItem GetItem(ItemInfo info)
    {
        SoundManager.Instance.PlayGetItem();
        m_ItemCount++;
        var item = m_items.Find((a) => { return a.m_Info == null && a.gameObject.activeInHierarchy; });
        if (item == null)
        {
            item = m_items.Find((a) => { return a.m_Info == null; });
        }
        if (item == null)
        {
            item = AddItem();
        }
        item.Refresh(info);
        item.gameObject.SetActive(true); // a reused slot may have been hidden by RemoveItem
        Sort();
        if (m_ItemCount > ItemCount)
        {
            float targetValue = (m_ItemCount - ItemCount) * m_VerticalLayout.spacing;
            // Finishes any running scroll tween first, so the new one starts from a settled
            // position.
            m_VerticalTrans.DOComplete();
            m_VerticalTrans.DOAnchorPosY(Mathf.Clamp(targetValue, 0, targetValue), 0.1f);
        }
        return item;
    }

    public bool IsSelect(string name)
    {
        // Matches by item name; returns false when nothing is selected.
        if (m_SelectedItem != null && m_SelectedItem.m_Info.m_ItemName.Equals(name))
        {
            return true;
        }
        return false;
    }

    public bool HasItem(string name, out BagItem item)
    {
        // Only filled slots can match; on no match item is null and the result is false.
        item = m_items.Find((a) => { return a.m_Info != null && a.m_Info.m_ItemName.Equals(name); });
        return item == null ? false : true;
    }

    public void DeleteItem(BagItem item)
    {
        RemoveItem(item);
        Sort();
        // The selection is dropped whichever item was deleted.
        m_SelectedItem = null;
    }

    /// <summary>
    /// Needs a current selection. Without isDestroy the item stays in the bag and is only
    /// deselected.
    /// </summary>
    public void UseItem(bool isDestroy = false)
    {
        m_SelectedItem.UnSelect();
        if (isDestroy)
        {
            RemoveItem(m_SelectedItem);
            Sort();
        }

        m_SelectedItem = null;
    }

    /// <summary>
    /// Moving each empty slot to last sibling, in list order, leaves filled slots on top in their
    /// existing relative order.
    /// </summary>
    public void Sort()
    {
        for (int i = 0; i < m_items.Count; i++)
        {
            if (m_items[i].m_Info == null)
            {
                m_items[i].transform.SetAsLastSibling();
            }
        }
    }

    public void Clear()
    {
        Btn_CloseBig();
        for (int i = 0; i < m_items.Count; i++)
        {
            if (m_items[i].m_Info != null)
            {
                m_items[i].Clear();
            }
        }
        // Emptied slots stay in m_items for reuse; the counter starts again from zero.
        m_ItemCount = 0;
        // The list scrolls back to the top, so the next items start in view.
        m_VerticalTrans.DOKill();
        m_VerticalTrans.anchoredPosition = new Vector2(m_VerticalTrans.anchoredPosition.x, 0);
    }

    public void MEClose()
    {
        // Only a MissionExtension selection is dropped; other selections are kept.
        if (m_SelectedItem != null && m_SelectedItem.m_Info.m_ItemType == ItemType.MissionExtension)
        {
            m_SelectedItem.UnSelect();
            m_SelectedItem = null;
        }
    }

    public override void Close()
    {
        // Clearing first means the bag is empty when the window next opens.
        this.Clear();
        base.Close();
    }

    private void OpenMissionExtends(ItemInfo info)
    {
        MEInfo meinfo;
        if (!GetMEInfo(out meinfo, info)) return;
        // Without a parent name the panel opens on the current mission; otherwise it opens on the
        // already open parent extension, found by that name.
        if (string.IsNullOrEmpty(meinfo.m_Parent))
        {
            UIRoot.Instance.OpenMissionExtends<MissionExtendsBase>(meinfo.m_MEGo, MissionManager.Instance.m_MissionNow);
        }
        else
        {
            UIRoot.Instance.OpenMissionExtends<MissionExtendsBase>(meinfo.m_MEGo, UIRoot.Instance.GetMissionExtends<MissionExtendsBase>(meinfo.m_Parent));
        }
    }

    private BagItem AddItem()
    {
        Transform t = Instantiate(m_BagItemPrefab).transform;
        // Passing false keeps local placement, so the layout group positions the new slot.
        t.SetParent(m_VerticalTrans, false);
        BagItem item = t.GetComponent<BagItem>();
        item.Init(this);
        m_items.Add(item);
        return item;
    }

    /// <summary>
    /// Example: with 7 items, removing one leaves 6, which is at least 5, so the slot is hidden and
    /// the column moves up by one spacing, stopping at 0. With 5 items it leaves 4, and the slot
    /// stays visible but empty, to be moved down by Sort.
    /// </summary>
    private void RemoveItem(BagItem item)
    {
        m_ItemCount--;
        item.Clear();
        if (m_ItemCount >= ItemCount)
        {
            item.gameObject.SetActive(false);
            m_VerticalTrans.DOComplete();
            float targetValue = m_VerticalTrans.anchoredPosition.y - m_VerticalLayout.spacing;
            // The clamp turns a negative target into 0 and leaves a positive one unchanged.
            m_VerticalTrans.DOAnchorPosY(Mathf.Clamp(targetValue, 0, targetValue), 0.1f);
        }
    }

    /// <summary>
    /// Resets what Btn_BigIconClick may have changed: removes its animation, restores the icon
    /// colour and drops any pending first part.
    /// </summary>
    private void OpenBig(ItemInfo info)
    {
        if (m_AnimGo != null)
        {
            Destroy(m_AnimGo);
        }
        m_BigIcon.color = Color.white;
        m_lastItemSelect = null;
        m_BigIcon.sprite = info.m_BigSprite;
        m_BigGo.SetActive(true);
    }

    /// <summary>
    /// Takes the first entry in the current mission's m_MEinfos whose name equals the item name;
    /// logs a warning when there is none.
    /// </summary>
    private bool GetMEInfo(out MEInfo meinfo, ItemInfo info)
    {
        meinfo = null;
        MissionBase mb = MissionManager.Instance.m_MissionNow;
        for (int i = 0; i < mb.m_MEinfos.Length; i++)
        {
            if (mb.m_MEinfos[i].m_Name.Equals(info.m_ItemName))
            {
                meinfo = mb.m_MEinfos[i];
                break;
            }
        }
        if (meinfo != null)
        {
            return true;
        }

        Debug.LogWarning("不存在任务扩展预制体：" + info.m_ItemName);
        return false;
    }

    private bool GetCSInfo(out CSInfo csinfo)
    {
        csinfo = null;
        MissionBase mb = MissionManager.Instance.m_MissionNow;
        // Combi recipes match the pair in either order (old/part or part/old), so this branch
        // needs m_lastItemSelect set. Any other type matches a split recipe by the selected item's
        // name.
        if (m_SelectedItem.m_Info.m_ItemType == ItemType.Combi)
        {
            for (int i = 0; i < mb.m_CombiInfos.Length; i++)
            {
                if ((mb.m_CombiInfos[i].m_OldName.Equals(m_lastItemSelect.m_Info.m_ItemName) && mb.m_CombiInfos[i].m_PartName.Equals(m_SelectedItem.m_Info.m_ItemName))
                    || (mb.m_CombiInfos[i].m_PartName.Equals(m_lastItemSelect.m_Info.m_ItemName) && mb.m_CombiInfos[i].m_OldName.Equals(m_SelectedItem.m_Info.m_ItemName)))
                {
                    csinfo = mb.m_CombiInfos[i];
                    break;
                }
            }
        }
        else
        {
            for (int i = 0; i < mb.m_SplitInfos.Length; i++)
            {
                if (mb.m_SplitInfos[i].m_OldName.Equals(m_SelectedItem.m_Info.m_ItemName))
                {
                    csinfo = mb.m_SplitInfos[i];
                    break;
                }
            }
        }

        if (csinfo != null)
        {
            return true;
        }

        Debug.LogWarning("不存在组合／拆解道具：" + m_SelectedItem.m_Info.m_ItemName);
        return false;
    }

    public void Btn_BigIconClick()
    {
        // Tips only preview; they never combine or split.
        if (m_SelectedItem.m_Info.m_ItemType == ItemType.Tip) return;

        // With no first part the selected item stands alone, so it is split, or combined with
        // itself.
        if (m_lastItemSelect == null)
        {
            m_lastItemSelect = m_SelectedItem;
        }
        CSInfo csinfo;
        if (!GetCSInfo(out csinfo)) return;
        // The recipe itself becomes the new item's info.
        ItemInfo info = csinfo;

        if (csinfo.m_AnimGo == null)
        {
            m_BigIcon.sprite = csinfo.m_BigSprite;
        }
        else
        {
            m_BigIcon.color = Color.clear;
            if (m_AnimGo != null)
            {
                Destroy(m_AnimGo);
            }

            m_AnimGo = GameObject.Instantiate(csinfo.m_AnimGo);
            m_AnimGo.transform.SetParent(this.transform, false);
        }

        // Each source slot is emptied once, even when one item is both parts.
        if (m_SelectedItem != m_lastItemSelect)
        {
            RemoveItem(m_lastItemSelect);
        }

        RemoveItem(m_SelectedItem);
        // The result goes through GetItem, so it takes the usual slot and scroll handling.
        BagItem temp = GetItem(info);
        Sort();
        // The old selection still points at the emptied slot and is unselected before the new item
        // is selected.
        m_SelectedItem.UnSelect();
        m_lastItemSelect = null;
        m_SelectedItem = temp;
        m_SelectedItem.Select();
    }

    public void Btn_CloseBig()
    {
        if (m_AnimGo != null)
        {
            Destroy(m_AnimGo);
        }
        if (m_SelectedItem != null)
        {
            m_SelectedItem.UnSelect();
        }
        // Closing the preview also ends any selection and pending combination.
        m_SelectedItem = m_lastItemSelect = null;
        m_BigIcon.sprite = null;
        m_BigGo.SetActive(false);
    }
}
