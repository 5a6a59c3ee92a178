/*
 * Holds process-wide game settings as static fields: resource folder prefixes, ad timing, ad
 * endpoints and ids, store links, and a region of flags that can change at runtime. The folder
 * prefixes end in a slash, so a resource name can be appended directly. The class derives from
 * MonoBehaviour but declares only statics, so every value is read through the type and no instance
 * is needed.
 */
using UnityEngine;

public class AppConst : MonoBehaviour {

    #region 资源路径

    public static readonly string WindowPath = "Prefabs/Windows/";

    public static readonly string MissionPath = "Prefabs/Missions/";

    public static readonly string TextsPath = "Texts/";

    public static readonly string SoundPath = "Sounds/";

    #endregion

    /// <summary>
    /// Ad cooldown in seconds; AdManager's timer counts up once a second.
    /// </summary>
    public static readonly int NormalAdCd = 180;

    //广告是否测试模式
    public static readonly bool AdTestMode = false;

    //Tip时间
    public static readonly string AdUrlCN = "http://api.cn.example/littlegame.php?gameid=53";
    //CD时间和初始化地址。
    public static readonly string AdUrl = "http://api.global.example/littlegame.php?gameid=53";

    public static readonly string UnityRewardPlaceId = "rewardedVideo";

    #region 可改变的数据

    //是否显示广告
    public static bool IsShowAd = true;

    //广告是否购买
    public static bool IsBuyAd = false;

    //是否好评弹出
    public static bool IsApprise = false;

    //声音是否打开
    public static bool IsOpenSound = true;

    //banner多少次隐藏一次
    public static int BannerFlashTime = 30;

    public static int TipCount = 0;

    #endregion

    //点赞界面
    public static readonly string LikeUrl = "https://play.google.com/store/apps/details?id=YOUR_APP_ID";

    //更多游戏界面
    public static string MoreGameUrl = "https://play.google.com/store/apps/developer?id=YOUR_DEVELOPER_ID";

    #region AD ID

    public static readonly string UnityAdId = "YOUR_UNITY_ADS_GAME_ID";

    public static readonly string MobBannerId = "YOUR_ADMOB_BANNER_ID";

    public static readonly string MobInterstitialId = "YOUR_ADMOB_INTERSTITIAL_ID";

    public static readonly string MobRewardId = "YOUR_ADMOB_REWARD_ID";


    public static readonly string VungleId = "YOUR_VUNGLE_APP_ID";

    /// <summary>
    /// Placement ids in a fixed order, so code reading them by index depends on this order.
    /// readonly fixes only the array reference, not its elements.
    /// </summary>
    public static readonly string[] VungleAdIds = new string[] { "YOUR_VUNGLE_DEFAULT_PLACEMENT_ID", "YOUR_VUNGLE_REWARD_PLACEMENT_ID" };
    #endregion
}
