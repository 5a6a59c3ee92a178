/*
 * Owns the shared UI: a floating toast, a spinning loading indicator, one reusable prompt dialog
 * and a stack of mission extension panels. Every Show method sets the dialog's texts, stores the
 * Yes and No actions in two fields, and shows either the OK button or the Yes/No pair. The button
 * handlers run the stored action, then clear both actions and hide the dialog. Extension panels
 * are cached by prefab name and pushed on a stack that the close button pops one at a time. Init
 * builds the tweens, so it must run before any other call.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIRoot : MonoBehaviour
{
    public static UIRoot Instance { get; private set; }  //单例化

    public Canvas m_Canvas { get; private set; } //UIRoot的Canvas组件
    public Image m_FloatingImage;      //浮动文字背景
    public Text m_TipCountText;        //提示道具数量

    public Text m_FloatingText;        //浮动文字
    public Text m_CWTitleText;
    public Text m_CWContent;
    public Text m_CWOKText;
    public Text m_CWYesText;
    public Text m_CWNoText;
    public Sprite m_MaskSprite;

    public RectTransform m_MissionPanel;
    public RectTransform m_MissionExpandsPanel;
    public RectTransform m_MissionExpands;
    public RectTransform m_WindowPanel;

    public RectTransform m_LoadingTrans;
    private RectTransform m_FloatingBgTrans;

    public GameObject m_CloseGo;
    public GameObject m_LoadingGo;
    public GameObject m_CWGo;
    public GameObject m_CWYNGo;
    public GameObject m_CWOkGo;
    public GameObject m_MECloseGo;

    public GameObject m_AdMaskGo;
    public GameObject m_CommonPanel;

    //Congratulations panel 的回调
    private Action m_YesCallback;
    private Action m_NoCallback;

    private Dictionary<string, MissionExtendsBase> m_MissionExtendsDic = new Dictionary<string, MissionExtendsBase>();
    private Stack<MissionExtendsBase> m_MissionExtendsStacks = new Stack<MissionExtendsBase>();

    private Sequence m_FloatingTweener;

    public void Init()
    {
        Instance = this;

        m_Canvas = GetComponent<Canvas>();

        m_FloatingBgTrans = m_FloatingImage.rectTransform;
        m_FloatingImage.color = new Color(0, 0, 0, 0.38f);
        // The sequence moves the background to Y 100 while fading both background and text to zero
        // over 3 seconds. Auto-kill is off so Restart can replay it, and Complete jumps to the end
        // at once so the toast starts invisible.
        m_FloatingTweener = DOTween.Sequence().Append(m_FloatingBgTrans.DOAnchorPosY(100, 3))
            .Insert(0, m_FloatingImage.DOFade(0, 3))
            .Insert(0, m_FloatingText.DOFade(0, 3)).SetAutoKill(false);
        m_FloatingTweener.Complete();

        // One full turn per second, linear and looping forever. It is created paused and kept
        // alive so ShowLoading can restart it.
        m_LoadingTrans
            .DORotate(new Vector3(0, 0, -360), 1, RotateMode.FastBeyond360)
            .SetEase(Ease.Linear).SetLoops(-1).SetAutoKill(false).Pause();

        m_CloseGo.SetActive(true);
    }

    public void FloatingText(TextID TextId, bool restart = true)
    {
        m_FloatingText.SetText(TextId);
        // The background grows with the text plus 50 units each way: text measuring 200 by 40
        // gives a 250 by 90 box. With restart false the text changes without replaying the
        // animation, so a finished toast stays invisible.
        m_FloatingBgTrans.sizeDelta = new Vector2(m_FloatingText.preferredWidth + 50, m_FloatingText.preferredHeight + 50);
        //动画
        if (restart)
        {
            m_FloatingTweener.Restart();
        }
    }

    public void FloatingText(string text, bool restart = true)
    {
        m_FloatingText.text = text;
        m_FloatingBgTrans.sizeDelta = new Vector2(m_FloatingText.preferredWidth + 50, m_FloatingText.preferredHeight + 50);
        //动画
        if (restart)
        {
            m_FloatingTweener.Restart();
        }
    }

    public void ShowLoading()
    {
        // DORestart restarts every tween on this transform, which here is the spinner rotation
        // built in Init.
        m_LoadingTrans.DORestart();
        m_LoadingGo.SetActive(true);
    }

    public void CloseLoading()
    {
        m_LoadingTrans.DOPause();
        m_LoadingGo.SetActive(false);
    }

    public T OpenMissionExtends<T>(GameObject Go, UnityEngine.Object o) where T : MissionExtendsBase
    {
        MissionExtendsBase ME;
        // Panels are cached by prefab name, so Init runs only on first creation and later calls
        // reuse the same instance with its earlier state.
        if (!m_MissionExtendsDic.TryGetValue(Go.name, out ME))
        {
            ME = Instantiate(Go).GetComponent<MissionExtendsBase>();
            ME.transform.SetParent(m_MissionExpands, false);
            m_MissionExtendsDic.Add(Go.name, ME);
            ME.Init(o);
        }

        GameObject me = ME.gameObject;
        Image img = me.GetComponent<Image>();

        // A panel opened over another gets a dark Image at 25 percent opacity on its root, and the
        // bottom panel's Image is disabled. An Image already on the prefab is reused as it is.
        if (m_MissionExtendsStacks.Count > 0)
        {
            if (img == null)
            {
                img = me.AddComponent<Image>();
                img.sprite = m_MaskSprite;
                img.color = new Color(0, 0, 0, 0.25f);
            }
            else
            {
                img.enabled = true;
            }
        }
        else if (img != null)
        {
            img.enabled = false;
        }

        // The instance is pushed even if it is already on the stack, so a panel opened twice takes
        // two closes to pop.
        m_MissionExtendsStacks.Push(ME);

        me.SetActive(true);
        m_MissionExpandsPanel.gameObject.SetActive(true);

        // The as cast returns null instead of throwing when the panel is not a T.
        return ME as T;
    }

    public T GetMissionExtends<T>(GameObject Go) where T : MissionExtendsBase
    {
        MissionExtendsBase ME;
        if (m_MissionExtendsDic.TryGetValue(Go.name, out ME))
        {
            return ME as T;
        }
        else
        {
            Debug.LogWarning("Not Found " + Go.name);
            return null;
        }
    }

    public T GetMissionExtends<T>(string name) where T : MissionExtendsBase
    {
        MissionExtendsBase ME;
        if (m_MissionExtendsDic.TryGetValue(name, out ME))
        {
            return ME as T;
        }
        else
        {
            Debug.LogWarning("Not Found " + name);
            return null;
        }
    }

    public void ClearMissionExtends()
    {
        // Every cached panel is destroyed, not only those on the stack, so the next
        // OpenMissionExtends creates and initializes them again.
        foreach (var item in m_MissionExtendsDic.Values)
        {
            Destroy(item.gameObject);
        }
        m_MissionExtendsDic.Clear();
        m_MissionExtendsStacks.Clear();
        m_MissionExpandsPanel.gameObject.SetActive(false);
    }

    //打开OK提示
    private void OpenCWOk()
    {
        m_CWOKText.SetText(TextID.Ok);
        m_CWOkGo.SetActive(true);
        m_CWYNGo.SetActive(false);
        m_CWGo.SetActive(true);
    }
    //打开选择面板
    private void OpenCWYesNo()
    {
        // The Yes and No labels are reset on every open, so any other wording has to be set after
        // this call.
        m_CWYesText.SetText(TextID.Yes);
        m_CWNoText.SetText(TextID.Cancel);
        m_CWOkGo.SetActive(false);
        m_CWYNGo.SetActive(true);
        m_CWGo.SetActive(true);
    }

    //提示通关弹窗
    public void ShowCongratulation()
    {
        m_CWTitleText.SetText(TextID.Congratulations);
        m_CWContent.SetText(TextID.OverMission);

        // Both actions are set: Yes opens AppConst.LikeUrl and then returns to the start screen,
        // No only returns to the start screen.
        m_YesCallback = CongratulationYesCallback;
        m_NoCallback = CongratulationNoCallback;

        OpenCWYesNo();
    }

    //yes按钮的回调
    private void CongratulationYesCallback()
    {
        Application.OpenURL(AppConst.LikeUrl);

        CongratulationNoCallback();
    }
    //no按钮的回调
    private void CongratulationNoCallback()
    {
        GameManager.Instance.BackToStart();
    }

    //点赞确认弹窗
    public void ShowAppraiseConfirm()
    {
        m_CWTitleText.text = string.Empty;
        m_CWContent.SetText(TextID.Appraise);

        m_YesCallback = AppraiseYesCallback;

        OpenCWYesNo();
    }

    //yes按钮的回调
    private void AppraiseYesCallback()
    {
        Application.OpenURL(AppConst.LikeUrl);
        // The appraisal flag is saved as 1 under IsApprise only when Yes is chosen.
        PlayerPrefs.SetInt("IsApprise", 1);
        AppConst.IsApprise = true;
    }

    //广告确认弹窗
    public void ShowADConfirm()
    {
        m_CWTitleText.SetText(TextID.TrappedTitle);
        m_CWContent.SetText(TextID.Trapped);

        m_YesCallback = ADConfirmYesCallback;

        OpenCWYesNo();
        // This is set after OpenCWYesNo, which would otherwise overwrite the Yes label with the
        // default text.
        m_CWYesText.SetText(TextID.Watch);
    }

    //yes按钮的回调
    private void ADConfirmYesCallback()
    {
        // The free tip window opens only from the reward callback passed to the ad manager.
        AdManager.Instance.ShowRewardAd(() =>
        {
            WindowManager.Instance.OpenWindow<Window_Tips>(WindowName.Window_Tips).OpenFreeTip();
        });
    }

    //广告确认弹窗
    public void ShowNoAdConfirm()
    {
        m_CWTitleText.text = string.Empty;
        m_CWContent.SetText(TextID.NoAd);

        m_YesCallback = () =>
        {
            WindowManager.Instance.OpenWindow<Window_Tips>(WindowName.Window_Tips).OpenSelectionPanel();
        };

        OpenCWOk();
    }

    //使用道具提示弹窗
    public void ShowTipUseConfirm()
    {
        m_CWTitleText.text = string.Empty;
        m_CWContent.SetText(TextID.ConfirmUseTip);

        m_YesCallback = TipUseConfirmYesCallback;

        OpenCWYesNo();
    }

    //yes按钮的回调
    private void TipUseConfirmYesCallback()
    {
        // Spends one tip and saves 1 under the current mission's name plus Tip. Setting m_BuyTip
        // makes Btn_ShowTip open the full tip directly from then on. A current mission must exist
        // in MissionManager.
        AppConst.TipCount--;

        PlayerPrefs.SetInt("TipCount", AppConst.TipCount);
        PlayerPrefs.SetInt(MissionManager.Instance.m_MissionNow.m_MissionName.ToString() + "Tip", 1);

        MissionManager.Instance.m_MissionNow.m_BuyTip = true;

        WindowManager.Instance.OpenWindow<Window_Tips>(WindowName.Window_Tips).OpenFullTip();

        m_TipCountText.text = AppConst.TipCount.ToString();
    }

    //打开连接异常提示
    public void ShowConnectionFailed()
    {
        m_CWTitleText.text = "Connection Failed";
        m_CWContent.text = "Connection Failed, Please try again or check your internet connection.";

        // This is the 30-second timeout action of purchases and restores. It hides the spinner
        // before showing the OK dialog.
        CloseLoading();

        OpenCWOk();
    }

    //打开购买提示窗口
    public void Btn_ShowTip()
    {
        SoundManager.Instance.PlayButtonEffect();

        // m_BuyTip picks the view: the full tip once one is bought, otherwise the selection panel.
        if (MissionManager.Instance.m_MissionNow.m_BuyTip)
        {
            WindowManager.Instance.OpenWindow<Window_Tips>(WindowName.Window_Tips).OpenFullTip();
        }
        else
        {
            WindowManager.Instance.OpenWindow<Window_Tips>(WindowName.Window_Tips).OpenSelectionPanel();
        }
    }

    //打开退出关卡确认弹窗
    public void Btn_ShowCloseConfirm()
    {
        SoundManager.Instance.PlayButtonEffect();

        m_CWTitleText.text = string.Empty;
        m_CWContent.SetText(TextID.CloseMissionText);

        m_YesCallback = () =>
        {
            GameManager.Instance.BackToStart();
        };

        OpenCWYesNo();
    }

    //点击Congratulations窗口的yes按键
    public void Btn_CWYNYes()
    {
        // Btn_CWOKOk runs after the action, clearing both actions and hiding the dialog. An action
        // that opened another prompt through this same dialog would therefore be hidden at once.
        if (m_YesCallback != null)
            m_YesCallback();

        Btn_CWOKOk();
    }

    //点击Congratulations窗口的no按键
    public void Btn_CWYNNo()
    {
        if (m_NoCallback != null)
            m_NoCallback();

        Btn_CWOKOk();
    }

    //点击Congratulations窗口ok
    public void Btn_CWOKOk()
    {
        // Clearing both actions keeps one prompt's actions from firing from a later prompt's
        // buttons.
        m_NoCallback = m_YesCallback = null;

        m_CWGo.SetActive(false);

        SoundManager.Instance.PlayButtonEffect();
    }

    //关闭MissionExtend窗口
    public void Btn_MissionExtendsClose()
    {
        // Only the top panel is closed. The shared panel is hidden once the stack is empty, and
        // clicks on an empty stack do nothing.
        if (m_MissionExtendsStacks.Count > 0)
        {
            m_MissionExtendsStacks.Pop().Close();

            SoundManager.Instance.PlayButtonEffect();

            if (m_MissionExtendsStacks.Count <= 0)
            {
                m_MissionExpandsPanel.gameObject.SetActive(false);
            }
        }

    }
}
