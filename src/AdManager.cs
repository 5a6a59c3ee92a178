/*
 * Coordinates three ad networks (AdMob, Unity Ads, Vungle). Init loads each network's ads and
 * fetches a remote AdInfo that can switch interstitials off. While the Timer coroutine runs, it
 * shows an interstitial every AppConst.NormalAdCd seconds and reloads the banner every
 * AppConst.BannerFlashTime seconds. Interstitials and rewarded ads try AdMob first, then fall back
 * to Unity Ads and then Vungle. The pending reward waits in handleFinished until a network's
 * completion callback runs it. SDK callbacks push work onto callbackQueue, which Update drains on
 * the main thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Concurrent;

using GoogleMobileAds.Api;

using UnityEngine;
using UnityEngine.UI;

public class AdManager : MonoBehaviour
{
    /// <summary>
    /// Set at the end of Init, before the remote AdInfo response has arrived.
    /// </summary>
    public bool m_IsInit;

    public static AdManager Instance { get; private set; }

    #region ADMob
    /// <summary>
    /// AdMob events queued by SDK callbacks and consumed by HandleMobInfo on the main thread.
    /// </summary>
    private ConcurrentQueue<ADMobInfo> m_AdmobInfos = new ConcurrentQueue<ADMobInfo>();
    private int m_MobBannerRequestTime = 10;
    /// <summary>
    /// Pending reward action for the current rewarded view; each completion callback clears it
    /// after running it.
    /// </summary>
    private Action handleFinished;
    /// <summary>
    /// Fallback run when a Unity Ads show fails; only ShowRewardAd sets it, for the Unity reward
    /// placement.
    /// </summary>
    private Action handleFailed;
    private BannerView m_MobBanner;
    private InterstitialAd m_MobInterstitial;
    private RewardBasedVideoAd m_AdmobRewardAd;
    private AdRequest m_Request;
    /// <summary>
    /// Becomes true on the first banner load and is never reset; until then ShowBanner does
    /// nothing.
    /// </summary>
    private bool m_MobBannerLoaded;

    private enum ADMobInfo
    {
        InterClosed,
        RewardClosed,
        Reward,
    }
    #endregion


    /// <summary>
    /// Seconds since ShowAd last showed an interstitial, counted by Timer.
    /// </summary>
    private int m_NormalTimer;
    /// <summary>
    /// Seconds since the banner was last reloaded.
    /// </summary>
    private int m_BannerFlashTimer;

    private ConcurrentQueue<Action> callbackQueue = new ConcurrentQueue<Action>();

    /// <summary>
    /// Runs queued actions on the main thread each frame; TryDequeue keeps draining until empty, so
    /// an action enqueued during the loop also runs this frame.
    /// </summary>
    private void Update()
    {
        while (callbackQueue.TryDequeue(out Action action))
        {
            action();
        }
    }
    /// <summary>
    /// Ticks once per second. Only ShowAd resets the interstitial counter, and only when an ad
    /// actually shows. When no network has one ready, the counter stays at or above the cooldown,
    /// so ShowAd is retried every second.
    /// </summary>
    private IEnumerator Timer()
    {
        while (true)
        {
            m_NormalTimer++;
            m_BannerFlashTimer++;

            if( m_NormalTimer >= AppConst.NormalAdCd )
            {
                ShowAd();
			}
            if( m_BannerFlashTimer >= AppConst.BannerFlashTime )
            {
                FlashBanner();
			}

            yield return new WaitForSeconds(1f);
        }
    }

    /// <summary>
    /// Relies on HttpRequestManager.Instance being set first. Vungle placement index 0 serves
    /// interstitials and index 1 serves rewarded video; both are loaded here.
    /// </summary>
    public void Init()
    {
        Instance = this;

        //Unity 
        UnityEngine.Advertisements.Advertisement.Initialize(AppConst.UnityAdId, AppConst.AdTestMode);

        //Admob
        m_Request = new AdRequest.Builder().AddTestDevice("38b00a75f9682749ef8b7977bee8eb26").AddTestDevice("97b95be5554f94cdc25352c0d44b6590").AddTestDevice("0914ddb176784cbaac32fa48656373ee").AddTestDevice("45a84c25e41c6e4ce28467b219c60686").Build();


        //Inter
        LoadAdmobInter();

        //RewardVideo
        LoadAdmobRewardAd();

        //Banner
        m_MobBanner = new BannerView(AppConst.MobBannerId, AdSize.Banner, AdPosition.Bottom);
        // The first load and every FlashBanner reload run OnMobBannerLoaded, which decides whether
        // the banner stays visible.
        m_MobBanner.OnAdLoaded += OnMobBannerLoaded;
        m_MobBanner.LoadAd(m_Request);


        //Vungle
        Vungle.onAdFinishedEvent += onVungleInterFinishedEvent;
        Vungle.init(AppConst.VungleId, AppConst.VungleAdIds);
        Vungle.loadAd(AppConst.VungleAdIds[0]);
        Vungle.loadAd(AppConst.VungleAdIds[1]);

        // Only Chinese and ChineseSimplified use the CN URL; every other language, including
        // ChineseTraditional, uses the default. The true flag makes a failed request still call
        // RequestInit with a new AdInfo, whose showInters is true.
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Chinese:
            case SystemLanguage.ChineseSimplified:

                HttpRequestManager.Instance.Request<AdInfo>(AppConst.AdUrlCN, (info) =>
                {
                    RequestInit(info);
                }, true);

                break;

            default:

                HttpRequestManager.Instance.Request<AdInfo>(AppConst.AdUrl, (info) =>
                {
                    RequestInit(info);
                }, true);
                break;
        }

        m_IsInit = true;
    }
    /// <summary>
    /// Destroys any previous interstitial before creating and loading a new one; called at Init and
    /// again after every AdMob interstitial close.
    /// </summary>
    private void LoadAdmobInter()
    {
        if( m_MobInterstitial != null )
        {
            m_MobInterstitial.Destroy();
		}
        m_MobInterstitial = new InterstitialAd(AppConst.MobInterstitialId);
        m_MobInterstitial.OnAdClosed += OnMobInterClosed;
        m_MobInterstitial.LoadAd(m_Request);
    }
    private void LoadAdmobRewardAd()
    {
        Debug.Log("AdMob 激励广告 初始化加载");

        // The reward ad is the SDK's shared RewardBasedVideoAd.Instance, so these handlers are
        // attached once here and serve every later RequestRewardBasedVideo.
        m_AdmobRewardAd = RewardBasedVideoAd.Instance;
        m_AdmobRewardAd.OnAdLoaded          += HandleRewardBasedVideoLoaded;
        m_AdmobRewardAd.OnAdFailedToLoad    += HandleRewardBasedVideoFailedToLoad;
        m_AdmobRewardAd.OnAdRewarded        += HandleRewardBasedVideoRewarded;
        m_AdmobRewardAd.OnAdClosed          += HandleMobRewardClosed;
   
        RequestRewardBasedVideo();
    }

    private void RequestRewardBasedVideo()
    {
        // Builds a fresh request rather than reusing m_Request with its test devices.
        AdRequest request = new AdRequest.Builder().Build();
        m_AdmobRewardAd.LoadAd(request, AppConst.MobRewardId);
    }

    /// <summary>
    /// Each reload fires OnMobBannerLoaded again once it completes.
    /// </summary>
    private void FlashBanner()
    {
        m_MobBanner.LoadAd(m_Request);
        m_BannerFlashTimer = 0;
    }

    /// <summary>
    /// The remote flag becomes AppConst.IsShowAd; when it is false, StopTimer hides the banner and
    /// stops the interstitial timer.
    /// </summary>
    private void RequestInit(AdInfo info)
    {
        AppConst.IsShowAd = info.showInters;
        if( !AppConst.IsShowAd )
        {
            StopTimer();
        }
    }


    /// <summary>
    /// Checks only the Unity Ads reward placement and the second Vungle placement.
    /// </summary>
    public bool IsRewardAdReady()
    {
        if (UnityEngine.Advertisements.Advertisement.IsReady(AppConst.UnityRewardPlaceId) ||Vungle.isAdvertAvailable(AppConst.VungleAdIds[1]))
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Does nothing once ads are bought off. The banner is shown even when interstitials are
    /// disabled remotely. Presetting m_NormalTimer to the cooldown makes the first tick, which runs
    /// inside StartCoroutine, show an interstitial at once.
    /// </summary>
    public void StartTimer()
    {
        if( AppConst.IsBuyAd )
        {
            return;
        }

        ShowBanner();

        if( !AppConst.IsShowAd )
        {
            return;
        }

        // Stopping by name first keeps a second Timer from running alongside one already started.
        StopCoroutine("Timer");
        m_NormalTimer = AppConst.NormalAdCd;
        StartCoroutine("Timer");
    }

    public void StopTimer()
    {
        RemoveBanner();
        StopCoroutine("Timer");
    }
    //NOTICE 显示广告
    public void ShowAd()
    {
        // Clearing both callbacks keeps an interstitial that completes from running a reward left
        // by an earlier ShowRewardAd.
        handleFinished = handleFailed = null;

        if( m_MobInterstitial.IsLoaded() )
        {
            m_MobInterstitial.Show();
        }
        else
        {
            // The AdMob interstitial is reloaded while Unity Ads (default placement) or the first
            // Vungle placement is shown instead.
            m_MobInterstitial.LoadAd(m_Request);

            if( UnityEngine.Advertisements.Advertisement.IsReady() )
            {
                UnityEngine.Advertisements.ShowOptions option = new UnityEngine.Advertisements.ShowOptions();
                option.resultCallback = HandleShowResult;
                UnityEngine.Advertisements.Advertisement.Show(option);
            }
            else if( Vungle.isAdvertAvailable(AppConst.VungleAdIds[0]) )
            {
                Vungle.playAd(AppConst.VungleAdIds[0]);
            }
            else
            {
                // With nothing ready, returning before the reset leaves the counter at the
                // cooldown, so Timer retries next second.
                return;
            }
        }

        // Sound stops only once an ad is shown; the close and finish callbacks start it again.
        SoundManager.Instance.Stop();
        m_NormalTimer = 0;
    }
    //NOTICE 显示激励广告
    public void ShowRewardAd(Action Finished=null)
    {
        // Finished is stored and run by whichever network's completion callback fires. If no
        // network is ready, the no-ad dialog is shown instead.
        handleFinished = Finished;
        handleFailed = null;

        if ( isLoadAdmobVideoAd && m_AdmobRewardAd != null && m_AdmobRewardAd.IsLoaded() )
        {
            m_AdmobRewardAd.Show();
        }
        else if ( UnityEngine.Advertisements.Advertisement.IsReady( AppConst.UnityRewardPlaceId ) )
        {
            UnityEngine.Advertisements.ShowOptions option = new UnityEngine.Advertisements.ShowOptions();
            option.resultCallback = HandleShowResult;

            // If Unity reports Failed, HandleShowResult runs this to fall back to Vungle.
            handleFailed = () => {
                RewardUnityFailed();
            };

            UnityEngine.Advertisements.Advertisement.Show( AppConst.UnityRewardPlaceId, option );
        }
        else if( Vungle.isAdvertAvailable(AppConst.VungleAdIds[1]) )
        {
            Vungle.playAd(AppConst.VungleAdIds[1]);
        }
        else
        {
            UIRoot.Instance.ShowNoAdConfirm();
		}
	}

    /// <summary>
    /// Sound is stopped only when the Vungle ad actually plays; otherwise the dialog is shown and
    /// sound keeps playing.
    /// </summary>
    void RewardUnityFailed()
    {
        if( Vungle.isAdvertAvailable(AppConst.VungleAdIds[1]) )
        {
            Vungle.playAd(AppConst.VungleAdIds[1]);
        }
        else
        {
            UIRoot.Instance.ShowNoAdConfirm();
            return;
        }
        SoundManager.Instance.Stop();
    }

    public void ShowBanner()
    {
		// Before the first banner load the call is ignored and the mask is left as it is.
		if ( m_MobBannerLoaded )
		{
		    UIRoot.Instance.m_AdMaskGo.SetActive(true);
		    m_MobBanner.Show();
		}
	}

    public void RemoveBanner()
    {
        UIRoot.Instance.m_AdMaskGo.SetActive( false );
        m_MobBanner.Hide();
    }

    /// <summary>
    /// A Skipped result only restarts sound and leaves handleFinished set.
    /// </summary>
    private void HandleShowResult(UnityEngine.Advertisements.ShowResult result)
    {
        // Played first, so a failed show that falls back to Vungle stops the sound again.
        SoundManager.Instance.Play();
        switch (result)
        {
            case UnityEngine.Advertisements.ShowResult.Finished:		// 观看
                if( handleFinished != null )
                {
                    handleFinished();
                }
                handleFinished = null;
                break;
            case UnityEngine.Advertisements.ShowResult.Failed:
                if (handleFailed != null)
                {
                    handleFailed();
                }
                handleFailed = null;
                break;
        }
    }

    #region ADMob
    /// <summary>
    /// Only InterClosed triggers work: it reloads the interstitial and resumes sound. RewardClosed
    /// and Reward entries are dequeued with no effect.
    /// </summary>
    private void HandleMobInfo()
    {
        while (m_AdmobInfos.TryDequeue(out var info))
        {
            switch (info)
            {
                case ADMobInfo.InterClosed:
                    LoadAdmobInter();
                    SoundManager.Instance.Play();
                    break;
            }
        }
    }

    /// <summary>
    /// Hides the banner when ads are bought off or no mission is open, so it stays visible only
    /// during a mission; the mask is turned on in that case.
    /// </summary>
    public void OnMobBannerLoaded(object sender, EventArgs args)
    {
        m_MobBannerLoaded = true;

        if( AppConst.IsBuyAd )
        {
            m_MobBanner.Hide();
        }
        else if( MissionManager.Instance.m_MissionNow == null )
        {
            m_MobBanner.Hide();
        }
        else
        {
            UIRoot.Instance.m_AdMaskGo.SetActive(true);
        }
    }

    public void OnMobInterClosed(object sender, EventArgs args)
    {
        m_AdmobInfos.Enqueue(ADMobInfo.InterClosed);
        // The SDK may call from its own thread, so HandleMobInfo runs from Update on the main
        // thread.
        callbackQueue.Enqueue(HandleMobInfo);
    }

    public void OnMobRewardClosed(object sender, EventArgs args)
    {
        m_AdmobInfos.Enqueue(ADMobInfo.RewardClosed);
        callbackQueue.Enqueue(HandleMobInfo);
    }

    public void OnMobReward(object sender, EventArgs args)
    {
        m_AdmobInfos.Enqueue(ADMobInfo.Reward);
        callbackQueue.Enqueue(HandleMobInfo);
    }

    #endregion

    #region AdMobRewardAd
    /// <summary>
    /// True from a successful reward load until the reward is granted, the ad closes or a load
    /// fails; ShowRewardAd requires it as well as IsLoaded.
    /// </summary>
    private bool isLoadAdmobVideoAd = false;

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        isLoadAdmobVideoAd = true;
    }
    public void HandleMobRewardClosed(object sender, EventArgs args)
    {
        Debug.Log("=============admob 激励 关闭=================");

        // A pending callback is dropped on closing, and the next reward video is requested 6 s
        // later.
        isLoadAdmobVideoAd = false;

        callbackQueue.Enqueue(() => {
            handleFinished = null;
            CoroutineManager.Instance.DelayAction(6f,()=>{
                RequestRewardBasedVideo();
            });
        });

    }
    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        Debug.Log("=============admob 激励 加载失败=================");
        isLoadAdmobVideoAd = false;

        // DelayAction starts a coroutine, so the retry is scheduled through the main-thread queue;
        // a failing load retries every 6 s until one succeeds.
        callbackQueue.Enqueue(() => {
            CoroutineManager.Instance.DelayAction(6f, () => {
                RequestRewardBasedVideo();
            });
        });
    }
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        Debug.Log("=============admob 激励 奖励=================");
        // The reward runs on the main thread, then the flag is cleared and another video is
        // requested 6 s later.
        callbackQueue.Enqueue(() => {

            Debug.Log("rewarded");

            isLoadAdmobVideoAd = false;

            if (handleFinished != null)
            {
                handleFinished();
            }

            handleFinished = null;
            CoroutineManager.Instance.DelayAction(6f,()=>{
                RequestRewardBasedVideo();
            });
        });
    }

    /// <summary>
    /// Handles both Vungle placements and grants a pending reward only for a view watched to the
    /// end. After ShowAd, handleFinished is null.
    /// </summary>
    public void onVungleInterFinishedEvent(string placeId, AdFinishedEventArgs arg)
	{
        if (handleFinished != null && arg.IsCompletedView)
        {
            handleFinished();
        }

        handleFinished = null;
        // Sound resumes after either Vungle placement ends, undoing the Stop in ShowAd or
        // RewardUnityFailed.
        SoundManager.Instance.Play();
    }
    #endregion
}
