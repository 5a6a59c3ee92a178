/*
 * Plays a dialogue from ChatDatas: two speaker slots, each with a portrait and a name plate,
 * typewriter text, and an optional choice of two options at the end. OpenWindow resets state,
 * stops the ad timer and waits one frame before showing the first line. Each Btn_ContentClick then
 * finishes typing, shows the next line, opens the choices, or ends the chat. Close clears both
 * slots, runs the finish callback and restarts the ad timer.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

using UnityEngine.UI;

public class Window_Chat : WindowBase
{
    public Image[] m_ChacaterImages;
    public Text[] m_ChacaterNames;
    public Text m_ContentText;
    public Text[] m_SelectionTexts;
    public RectTransform m_CursorTrans;
    public GameObject m_SelectionGo;
    public RectTransform[] m_SelectionBgTrans;

    /// <summary>
    /// Seconds per character; a 20-character line types out over 2 seconds.
    /// </summary>
    private float m_PerWordSpeed = 0.1f;
    private RectTransform[] m_ChacaterNameBgTrans;
    /// <summary>
    /// Plate height read once at Init and kept while plate widths animate.
    /// </summary>
    private float m_NameTextHight;
    private ChatDatas m_datas;
    /// <summary>
    /// Index of the next line to show; SetContentText increments it.
    /// </summary>
    private int m_nowIndex;
    /// <summary>
    /// Slot, 0 or 1, used by the current speaker.
    /// </summary>
    private int m_chacaterIndex;

    private bool m_isTypeWord;
    private bool m_isBegin;
    private bool m_finishedClose;

    private System.Action m_FinishedCallBack;

    private AdManager m_AdManager;

    public override void Init(WindowManager manager, WindowName name)
    {
        base.Init(manager, name);
        m_ChacaterNameBgTrans = new RectTransform[m_ChacaterNames.Length];
        for (int i = 0; i < m_ChacaterNames.Length; i++)
        {
            // Each name text's parent is the plate that gets resized to fit the name.
            m_ChacaterNameBgTrans[i] = m_ChacaterNames[i].rectTransform.parent as RectTransform;
        }

        // The cursor bob is built once, set not to auto-kill and paused; OpenWindow plays it and
        // Close pauses it, so one tween is reused for every chat.
        m_CursorTrans.DOAnchorPosY(-80, 0.5f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo).SetAutoKill(false).Pause();

        m_AdManager = AdManager.Instance;
        m_NameTextHight = m_ChacaterNameBgTrans[0].sizeDelta.y;
    }

    public void OpenWindow(ChatDatas datas, System.Action FinishedCallBack = null, bool FinishedClose = true)
    {
        // An empty dialogue closes the window at once and sets nothing up.
        if (datas.m_NPCChatData.Length == 0)
        {
            WindowManager.Instance.CloseWindow(WindowName.Window_Chat);
            return;
        }
        m_ContentText.text = string.Empty; 
        m_chacaterIndex = m_nowIndex = 0;
        m_isBegin = false;
        m_finishedClose = FinishedClose;
        m_AdManager.StopTimer();
        m_FinishedCallBack = FinishedCallBack;
        m_CursorTrans.DOPlayForward();
        m_datas = datas;
        Open();
        // The first line is set up one frame later, in DelayStart.
        StartCoroutine(DelayStart());
    }

    /// <summary>
    /// Slot rule: a speaker keeps the slot already showing their name, else takes the first empty
    /// slot, else replaces the slot opposite the last speaker. Example: A in slot 0, B in slot 1,
    /// then C speaks after B, so C takes slot 0.
    /// </summary>
    private void SetContentText()
    {
        ChatData cd = m_datas.m_NPCChatData[m_nowIndex];
        string curName = LanguageManager.Instance.GetText(m_datas.m_NPCNamesId[cd.m_NPCIndex]);

        if (m_ChacaterNames[0].text.Equals(curName))
        {
            m_chacaterIndex = 0;
        }
        else if (m_ChacaterNames[1].text.Equals(curName))
        {
            m_chacaterIndex = 1;
        }
        else if (string.IsNullOrEmpty(m_ChacaterNames[0].text))
        {
            m_chacaterIndex = 0;
        }
        else if (string.IsNullOrEmpty(m_ChacaterNames[1].text))
        {
            m_chacaterIndex = 1;
        }
        else
        {
            m_chacaterIndex = 1 - m_chacaterIndex;
        }
        m_ChacaterNames[m_chacaterIndex].text = curName;

        // A portrait shows only when the speaker index has a sprite; otherwise all portraits fade
        // out and lose their sprites.
        if (cd.m_NPCIndex < m_datas.m_NPCSprites.Length)
        {
            for (int i = 0; i < m_ChacaterImages.Length; i++)
            {
                m_ChacaterImages[i].DOComplete();
            }
            m_ChacaterImages[m_chacaterIndex].sprite = m_datas.m_NPCSprites[cd.m_NPCIndex];
            m_ChacaterImages[m_chacaterIndex].SetNativeSize();
            m_ChacaterImages[m_chacaterIndex].DOColor(Color.white, 0.25f);

            // The listener is greyed only when it has a portrait and this is not the first line.
            if (m_ChacaterImages[1 - m_chacaterIndex].sprite != null && m_nowIndex != 0)
            {
                m_ChacaterImages[1 - m_chacaterIndex].DOColor(Color.grey, 0.25f);
            }
        }
        else
        {
            for (int i = 0; i < m_ChacaterImages.Length; i++)
            {
                var image = m_ChacaterImages[i];
                image.DOComplete();
                image.DOColor(new Color(1, 1, 1, 0), 0.25f).OnComplete(() =>
                {
                    image.sprite = null;
                });
            }
        }

        // The other plate shrinks to zero width and loses its name; the speaker's plate widens to
        // the name width plus 40.
        int lastIndex = 1 - m_chacaterIndex;
        m_ChacaterNameBgTrans[lastIndex].DOComplete();
        m_ChacaterNameBgTrans[lastIndex].DOSizeDelta(new Vector2(0, m_NameTextHight), 0.2f);
        m_ChacaterNames[lastIndex].text = string.Empty;
        float textLength = m_ChacaterNames[m_chacaterIndex].preferredWidth + 40;
        m_ChacaterNameBgTrans[m_chacaterIndex].DOComplete();
        m_ChacaterNameBgTrans[m_chacaterIndex].DOSizeDelta(new Vector2(textLength, m_NameTextHight), 0.2f).SetEase(Ease.InOutBack);

        m_ContentText.text = string.Empty;
        string temp = LanguageManager.Instance.GetText(cd.m_NPCTextId);
        // Typing time scales with text length, and the completion callback clears the typing flag.
        m_ContentText.DOText(temp, m_PerWordSpeed * temp.Length, true).OnComplete(() =>
        {
            m_isTypeWord = false;
        });

        // While this flag is set, a click only finishes the typing.
        m_isTypeWord = true;
        m_nowIndex++;
    }

    public override void Close()
    {
        // Resets both slots so the next chat starts with empty plates and hidden portraits.
        for (int i = 0; i < m_ChacaterImages.Length; i++)
        {
            m_ChacaterImages[i].sprite = null;
            m_ChacaterImages[i].color = new Color(1, 1, 1, 0);
            m_ChacaterNameBgTrans[i].sizeDelta = new Vector2(0, m_ChacaterNameBgTrans[i].sizeDelta.y);
            m_ChacaterNames[i].text = string.Empty;
        }

        if (m_FinishedCallBack != null)
        {
            // The callback runs here on every close, then is cleared so it can't run twice.
            m_FinishedCallBack();
        }
        m_FinishedCallBack = null;
        m_AdManager.StartTimer();
        m_CursorTrans.DOPause();
    }

    /// <summary>
    /// Expects exactly two choice ids; each choice plate is sized to its text plus 50, by 70 high.
    /// </summary>
    private void OpenSelection()
    {
        for (int i = 0; i < m_ChacaterImages.Length; i++)
        {
            m_ChacaterImages[i].DOComplete();
            m_ChacaterImages[i].DOColor(Color.grey, 0.25f);
        }
        m_ContentText.text = string.Empty;

        m_SelectionTexts[0].text = LanguageManager.Instance.GetText(m_datas.m_SelectionData.m_SelectionIds[0]);
        m_SelectionTexts[1].text = LanguageManager.Instance.GetText(m_datas.m_SelectionData.m_SelectionIds[1]);
        m_SelectionBgTrans[0].DOSizeDelta(new Vector2(m_SelectionTexts[0].preferredWidth + 50, 70), 0.2f);
        m_SelectionBgTrans[1].DOSizeDelta(new Vector2(m_SelectionTexts[1].preferredWidth + 50, 70), 0.2f);
        m_SelectionGo.SetActive(true);
    }

    public void Btn_ContentClick()
    {
        // Clicks are ignored until DelayStart has shown the first line.
        if (!m_isBegin) return;

        if (m_isTypeWord)
        {
            // Shows the full line at once; this click does not advance.
            m_ContentText.DOComplete();
            return;
        }
        if (m_nowIndex < m_datas.m_NPCChatData.Length)
        {
            SetContentText();
            return;
        }
        // After the last line, choices take priority over finishing.
        if (m_datas.m_SelectionData.m_SelectionIds.Length != 0)
        {
            OpenSelection();
            return;
        }
        if (!m_finishedClose && m_FinishedCallBack != null)
        {
            // Cleared first, so it runs once even if it closes or reopens this window.
            System.Action callBack = m_FinishedCallBack;
            m_FinishedCallBack = null;
            callBack();
            return;
        }
        else
        {
            // Used when FinishedClose is true or no callback is left; the callback then runs from
            // Close.
            WindowManager.Instance.CloseWindow(WindowName.Window_Chat);
        }
    }

    public void Btn_Selection(int index)
    {
        // Hides the choices and collapses their plates back to zero width for the next time.
        m_SelectionGo.SetActive(false);
        for (int i = 0; i < m_SelectionBgTrans.Length; i++)
        {
            m_SelectionBgTrans[i].sizeDelta = new Vector2(0, 70);
        }
        // The choice index picks the action from the current mission's m_ChatActions.
        MissionManager.Instance.m_MissionNow.m_ChatActions[index]();
    }

    private IEnumerator DelayStart()
    {
        // Waits one frame.
        yield return 0;
        SetContentText();
        m_isBegin = true;
    }
}
