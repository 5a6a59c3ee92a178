/*
 * Runs a mission's hint window with three panels: a selection panel of free-hint buttons unlocked
 * one by one through reward ads after a wait, a viewer that shows hint images, and a panel for
 * buying hint packs. Open captures the current mission before activating the window, because
 * Update and the panel handlers read m_mission; Close clears it. Free-hint progress lives on the
 * mission (m_IsWatchAd, m_NowAdIndex, m_WaitTime, m_NowNeedTime), and each hint viewed is also
 * saved to PlayerPrefs. Btn_FreeTip decides whether to show a hint, a wait message, an ad prompt
 * or an appraisal prompt, and Btn_NextPre reuses it for paging.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Window_Tips : WindowBase
{
    public Text m_FullTipText;
    public Text[] m_BuyTipText;
    public Text[] m_BuyTipPrice;
    public Text m_LeftTimeText;

    public LayoutElement m_BuyBtnLayout;
    public RectTransform m_HelpBtnsTrans;
    public RectTransform m_TipContentTrans;
    public GameObject m_PreBtnGo;
    public GameObject m_NextBtnGo;

    public GameObject m_SelectionPanel;
    public GameObject m_ShowTipPanel;
    public GameObject m_BuyTipPanel;

    public GameObject m_TipPrefab;
    public GameObject m_FreeTipBtnPrefab;

    /// <summary>
    /// Slot of the free hint being requested or shown; Btn_FreeTip sets it and OpenFreeTip reads
    /// it.
    /// </summary>
    private int m_selectIndex;
    private MissionBase m_mission;
    /// <summary>
    /// Pool of free-hint buttons, grown on demand and reused by later missions; button i is wired
    /// to Btn_FreeTip(i) once, when it is created.
    /// </summary>
    private List<FreeBtnItem> m_freeTipBtnGos = new List<FreeBtnItem>();

    public override void Init(WindowManager manager, WindowName name)
    {
        base.Init(manager, name);
        m_FullTipText.SetText(TextID.FullTip);

        // One localized template gets its [num] placeholder replaced per slot. Slots 0, 1 and 2
        // are the 2-, 5- and 8-hint packs, in the same order that RefreshPrice uses.
        string buyText = LanguageManager.Instance.GetText(((int)TextID.PurchaseTipsNum).ToString());
        m_BuyTipText[0].text = buyText.Replace("[num]","2");
        m_BuyTipText[1].text = buyText.Replace("[num]", "5");
        m_BuyTipText[2].text = buyText.Replace("[num]", "8");
        RefreshPrice();

        // Builds the wait warning once: red and back twice (4 yoyo loops of 0.25 s each). It
        // starts paused and SetAutoKill(false) keeps it alive, so Btn_FreeTip can replay it with
        // DORestart as often as needed.
        m_LeftTimeText.DOColor(Color.red, 0.25f).SetLoops(4, LoopType.Yoyo).SetAutoKill(false).Pause();
    }

    public override void Open()
    {
        // Set before base.Open activates the object, so the first Update already sees the mission.
        m_mission = MissionManager.Instance.m_MissionNow;

        base.Open();
    }


    private void Update()
    {
        // The countdown is shown only while hints are not bought and an ad slot remains; otherwise
        // the label is cleared.
        if (!m_mission.m_BuyTip && m_mission.m_NowAdIndex < m_mission.m_AdNeedTime.Length)
        {
            // Remaining seconds, with m_WaitTime truncated. Example: a need of 120 and a wait of
            // 45.7 give 75.
            int lestTime = m_mission.m_NowNeedTime - (int)m_mission.m_WaitTime;
            if (lestTime >= 0)
            {
                TimeSpan lostTime = new TimeSpan(0, 0, lestTime);
                m_LeftTimeText.SetText(TextID.FreeTip);
                // Substring(3) drops the hours field, so 75 seconds formats as 00:01:15 and shows
                // as 01:15.
                m_LeftTimeText.text +=  " : " + string.Format("{0:hh\\:mm\\:ss}", lostTime).Substring(3);
            }
            else
            {
                m_LeftTimeText.text = LanguageManager.Instance.GetText(((int)TextID.FreeTip).ToString()) +" : "+ LanguageManager.Instance.GetText(((int)TextID.Ready).ToString());
            }
        }
        else
        {
            m_LeftTimeText.text = string.Empty;
        }

    }

    /// <summary>
    /// Looks up each pack's price by its enum name (for example r8_5_tips), in the slot order that
    /// Init uses for the labels.
    /// </summary>
    public void RefreshPrice()
    {
        m_BuyTipPrice[0].text = IAPManager.Instance.GetProdectPrice(ProductName.r8_2_tips.ToString());
        m_BuyTipPrice[1].text = IAPManager.Instance.GetProdectPrice(ProductName.r8_5_tips.ToString());
        m_BuyTipPrice[2].text = IAPManager.Instance.GetProdectPrice(ProductName.r8_8_tips.ToString());
    }

    public void OpenSelectionPanel()
    {

        m_HelpBtnsTrans.anchoredPosition = Vector2.zero;
        if (m_mission.m_IsWatchAd.Length > 0)
        {
            m_BuyBtnLayout.ignoreLayout = false;

            // Indexes m_IsWatchAd with the same i as m_AdNeedTime, so a mission needs at least as
            // many watch flags as wait times.
            for (int i = 0; i < m_mission.m_AdNeedTime.Length; i++)
            {
                // Reuses a pooled button when one exists; otherwise it instantiates one, so
                // buttons are created only the first time a mission needs that many.
                if (m_freeTipBtnGos.Count > i)
                {
                    m_freeTipBtnGos[i].gameObject.SetActive(true);
                }
                else
                {
                    FreeBtnItem btnItem = Instantiate(m_FreeTipBtnPrefab).GetComponent<FreeBtnItem>();
                    btnItem.transform.SetParent(m_HelpBtnsTrans, false);
                    // Copies i so each listener keeps its own slot. Capturing the shared loop
                    // variable would give every button the final value of i.
                    int index = i;
                    btnItem.m_Button.onClick.AddListener(() => Btn_FreeTip(index));
                    btnItem.m_Text.SetText(TextID.FreeTip);
                    // The label number is 1-based: slot 0 reads as hint 1.
                    btnItem.m_Text.text += " " + (i + 1);
                    m_freeTipBtnGos.Add(btnItem);
                }

                m_freeTipBtnGos[i].Enable(m_mission.m_IsWatchAd[i]);
            }

            // Hides pooled buttons left over from a mission with more slots.
            for (int i = m_mission.m_AdNeedTime.Length; i < m_freeTipBtnGos.Count; i++)
            {
                m_freeTipBtnGos[i].gameObject.SetActive(false);
            }

            // Marks the next slot to unlock. Once the first hint is watched, that is the slot at
            // m_NowAdIndex, and nothing is marked after all slots are used. Before that, it is
            // slot 0.
            if (m_mission.m_IsWatchAd[0])
            {
                if (m_mission.m_NowAdIndex < m_mission.m_AdNeedTime.Length)
                    m_freeTipBtnGos[m_mission.m_NowAdIndex].ReadyToUnLock();
            }
            else
            {
                m_freeTipBtnGos[0].ReadyToUnLock();
            }
        }
        else
        {
            for (int i = 0; i < m_freeTipBtnGos.Count; i++)
            {
                m_freeTipBtnGos[i].gameObject.SetActive(false);
            }

            // With no ad slots, the buy button leaves the layout and is pinned at (300, -170).
            m_BuyBtnLayout.ignoreLayout = true;
            m_BuyBtnLayout.GetComponent<RectTransform>().anchoredPosition = new Vector2(300, -170);
        }

        m_SelectionPanel.SetActive(true);
    }

    /// <summary>
    /// Shows the single hint at m_selectIndex, scrolled to the top. Previous is hidden on the first
    /// slot and next on the last.
    /// </summary>
    public void OpenFreeTip()
    {
        m_TipContentTrans.localPosition = new Vector2(m_TipContentTrans.localPosition.x, 0);
        if(m_selectIndex==0)
        {
            m_PreBtnGo.SetActive(false);
        }
        else
        {
            m_PreBtnGo.SetActive(true);
        }

        if ((m_selectIndex+1) == m_mission.m_AdNeedTime.Length)
        {
            m_NextBtnGo.SetActive(false);
        }
        else
        {
            m_NextBtnGo.SetActive(true);
        }


        // Destroy is deferred to the end of the frame, so childCount stays fixed during this loop
        // and every old image is removed.
        for (int i = 0; i < m_TipContentTrans.childCount; i++)
        {
            Destroy(m_TipContentTrans.GetChild(i).gameObject);
        }

        // The first view marks the hint as watched. It saves a flag under the mission name plus
        // FreeTip plus the slot (for example Mission3FreeTip1) and calls AdPlus; later views skip
        // all three steps.
        if (!m_mission.m_IsWatchAd[m_selectIndex])
        {
            m_mission.m_IsWatchAd[m_selectIndex] = true;
            PlayerPrefs.SetInt(m_mission.m_MissionName.ToString() + "FreeTip" + m_selectIndex, 1);
            m_mission.AdPlus();
        }

        AddTip(m_mission.m_TipSprites[m_selectIndex]);
        m_ShowTipPanel.SetActive(true);
        m_SelectionPanel.SetActive(false);
    }

    /// <summary>
    /// Lists every hint image at once, with paging hidden because no single slot is selected.
    /// </summary>
    public void OpenFullTip()
    {
        m_TipContentTrans.localPosition = new Vector2(m_TipContentTrans.localPosition.x, 0);
        for (int i = 0; i < m_mission.m_TipSprites.Length; i++)
        {
            AddTip(m_mission.m_TipSprites[i]);
        }

        m_PreBtnGo.SetActive(false);
        m_NextBtnGo.SetActive(false);

        m_ShowTipPanel.SetActive(true);
    }

    private void AddTip(Sprite sprite)
    {
        Transform tipTrans = Instantiate(m_TipPrefab).transform;
        tipTrans.SetParent(m_TipContentTrans, false);

        tipTrans.GetComponent<Image>().sprite = sprite;
        // Matches the image to its sprite's proportions: an 800x400 texture rect gives an aspect
        // ratio of 2.
        tipTrans.GetComponent<AspectRatioFitter>().aspectRatio = sprite.textureRect.width / sprite.textureRect.height;
    }

    public void Btn_BuyTip(int index)
    {
        // The index is cast straight to ProductName, so a button must pass the enum value itself,
        // such as 5 for r8_5_tips.
        IAPManager.Instance.BuyProduct(((ProductName)index).ToString());
        Btn_CloseWindow();
    }

    /// <summary>
    /// Returns true only when a hint opened or the ad prompt was shown. The window stays open only
    /// when a hint opens or the wait is not over.
    /// </summary>
    public bool Btn_FreeTip(int tipIndex)
    {
        // From Mission2 on, while ads are shown and the app has not been appraised, the appraisal
        // prompt replaces the hint and m_selectIndex is left unchanged.
        if (m_mission.m_MissionName >= MissionName.Mission2 && !AppConst.IsApprise && AppConst.IsShowAd) // 評價視窗
        {
            UIRoot.Instance.ShowAppraiseConfirm();
        }
        else
        {
            // Set before the checks so OpenFreeTip sees it; Btn_NextPre undoes it when this
            // returns false.
            m_selectIndex = tipIndex;
            if (m_mission.m_IsWatchAd[tipIndex])
            {
                m_SelectionPanel.SetActive(false);
                OpenFreeTip();
                return true;
            }

            // The wait applies to the mission's current slot, not to tipIndex. While it runs, the
            // countdown flashes and the remaining seconds replace [time].
            if (m_mission.m_NowNeedTime > (int)m_mission.m_WaitTime)
            {
                m_LeftTimeText.DORestart(true);
                int lestTime = m_mission.m_NowNeedTime - (int)m_mission.m_WaitTime;
                string waitText = LanguageManager.Instance.GetText(((int)TextID.WaitText).ToString()).Replace("[time]", lestTime.ToString());
                UIRoot.Instance.FloatingText(waitText, true);
                SoundManager.Instance.PlayButtonEffect();
                return false;
            }

            // Once the wait is over, an unwatched hint needs a reward ad: the ad confirm is shown
            // if an ad is ready, otherwise the no-ad notice.
            if (AdManager.Instance.IsRewardAdReady())
            {
                UIRoot.Instance.ShowADConfirm();
                SoundManager.Instance.PlayButtonEffect();
                Btn_CloseWindow();
                return true;
            }
            else
            {
                UIRoot.Instance.ShowNoAdConfirm();
            }
        }
        Btn_CloseWindow();
        return false;
    }

    public void Btn_OpenBuyPanel()
    {
        // Owned hints are offered before any purchase; the buy panel opens only when the count is
        // zero or less.
        if (AppConst.TipCount > 0) //使用所有提示
        {
            UIRoot.Instance.ShowTipUseConfirm();
            Btn_CloseWindow();
        }
        else
        {
            SoundManager.Instance.PlayButtonEffect();
            m_SelectionPanel.SetActive(false);
            m_BuyTipPanel.SetActive(true);
        }
    }

    public void Btn_NextPre(int value)
    {
        int selectIndex = m_selectIndex;
        // Wraps around the slots: with 3 slots, index 0 and value -1 give (0 - 1 + 3) % 3 = 2.
        // Adding the length once keeps the result non-negative only for values of at least minus
        // the length.
        int newIndex = (m_selectIndex + value + m_mission.m_AdNeedTime.Length) % m_mission.m_AdNeedTime.Length;
        
        if (!Btn_FreeTip(newIndex)) //退出，不選擇 Index
        {
            m_selectIndex = selectIndex;
        }
    }

    /// <summary>
    /// Empties the window for the next Open: it destroys the hint images, hides all three panels
    /// and drops the mission reference.
    /// </summary>
    public override void Close()
    {
        for (int i = 0; i < m_TipContentTrans.childCount; i++)
        {
            Destroy(m_TipContentTrans.GetChild(i).gameObject);
        }

        m_ShowTipPanel.SetActive(false);
        m_BuyTipPanel.SetActive(false);
        m_SelectionPanel.SetActive(false);
        m_mission = null;
        base.Close();
    }
}
