/*
 * Bootstraps the game. Start finds the UIRoot, adds each manager as a component on this object and
 * loads saved flags from PlayerPrefs. It then calls every Init and opens the start window. It also
 * moves between missions, saving each unlocked mission under its enum name with value 1.
 */
using System;
using System.Collections.Generic;

using UnityEngine.Analytics;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager Instance { get; private set; }

    public WindowManager m_WindowManager { get; private set; }
    public MissionManager m_MissionManager { get; private set; }
    public AdManager m_AdManager { get; private set; }
    public CoroutineManager m_Coroutinemanager { get; private set; }
    public IAPManager m_IAPManager { get; private set; }

    public HttpRequestManager m_HttpManager { get; private set; }
    public LanguageManager m_LanguageManager { get; private set; }
    public UIRoot m_UIRoot { get; private set; }
    public SoundManager m_SoundManager { get; private set; }

    public Window_Start m_WindowStart { get; private set; }

    void Start()
    {
        Instance = this;

        // GameObject.Find returns only an active object named exactly UIRoot, and null if there is
        // none.
        m_UIRoot = GameObject.Find("UIRoot").GetComponent<UIRoot>();

        m_WindowManager = gameObject.AddComponent<WindowManager>();

        m_Coroutinemanager = gameObject.AddComponent<CoroutineManager>();

        m_HttpManager = gameObject.AddComponent<HttpRequestManager>();

        m_LanguageManager = gameObject.AddComponent<LanguageManager>();
        m_AdManager = gameObject.AddComponent<AdManager>();
        m_IAPManager = gameObject.AddComponent<IAPManager>();
        m_MissionManager = gameObject.AddComponent<MissionManager>();
        m_SoundManager = gameObject.AddComponent<SoundManager>();





        // Flags are read before any Init, because the AdManager calls consult AppConst.IsBuyAd.
        AppConst.IsApprise = PlayerPrefs.GetInt("IsApprise", 0) == 0 ? false : true;

        AppConst.IsBuyAd = PlayerPrefs.GetInt(ProductName.r8_remove_ad.ToString(), 0) == 0 ? false : true;
        // The first mission is unlocked on every launch.
        PlayerPrefs.SetInt(MissionName.Mission1.ToString(), 1);

        AppConst.IsOpenSound = PlayerPrefs.GetInt("Sound", 1) == 0 ? false : true;

        AppConst.TipCount = PlayerPrefs.GetInt("TipCount", 0);

        m_LanguageManager.Init();

        // HttpManager and CoroutineManager are set up before AdManager.Init. That method uses
        // HttpRequestManager.Instance at once, and its later callbacks use
        // CoroutineManager.Instance.
        m_HttpManager.Init();

        m_Coroutinemanager.Init();

        m_UIRoot.Init();

        m_WindowManager.Init();
        m_MissionManager.Init();
        m_IAPManager.Init();
        m_AdManager.Init();
        m_SoundManager.Init();
        m_WindowStart = m_WindowManager.OpenWindow<Window_Start>(WindowName.Window_Start);




    }

    public void StartMission(MissionName name)
    {
        m_MissionManager.OpenMission<MissionBase>(name);
        m_WindowManager.CloseWindow(WindowName.Window_Start, false);
        UIRoot.Instance.m_TipCountText.text = AppConst.TipCount.ToString();
        UIRoot.Instance.m_CommonPanel.SetActive(true);
    }

    public void GoNext()
    {
        // The next mission is the current enum value plus one; past the last member this is not a
        // defined value, which the check below catches.
        MissionName name = m_MissionManager.m_MissionNow.m_MissionName + 1;

        // Analystics
        Analytics.CustomEvent("MissionFinished", new Dictionary<string, object>
              {
                { "Mission_Num", (int)name }
				  
              });


        // The analytics event is sent before this check, so finishing the last mission logs an
        // undefined number. On success the next mission is unlocked, the start window is updated
        // and the current mission is replaced.
        if ( Enum.IsDefined( typeof( MissionName), name))
        {
            PlayerPrefs.SetInt(name.ToString(), 1);
            m_WindowStart.UnLockMission();
            m_MissionManager.CloseMissionNow();
            m_MissionManager.OpenMission<MissionBase>(name);
        }
        else
        {
            UIRoot.Instance.ShowCongratulation();
        }
    }

    /// <summary>
    /// Closes the current mission and the bag window, reopens the start window and hides the shared
    /// panel that StartMission showed.
    /// </summary>
    public void BackToStart()
    {
        m_MissionManager.CloseMissionNow();
        m_WindowManager.OpenWindow<Window_Start>(WindowName.Window_Start);
        m_WindowManager.CloseWindow(WindowName.Window_Bag,false);
        UIRoot.Instance.m_CommonPanel.SetActive(false);
    }
}
