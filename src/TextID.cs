/// <summary>
/// Ids of localized texts, grouped by hundreds. Callers pass the number as a string key to
/// LanguageManager, so FreeTip is looked up as "310". Changing a value changes which text is found.
/// </summary>
public enum TextID
{
    Start = 100,
    RestorePurchase = 101,
    Levels = 102,
    RestorePurchaseSuccess = 103,
    RestorePurchaseFailed = 104,
    RemoveAd = 105,

    CloseMissionText = 200,
    Yes = 201,
    Cancel = 202,
    Ok = 203,

    Appraise = 300,
    TrappedTitle = 301,
    Watch = 302,
    PurchaseTipsNow = 303,
    PurchaseTipsAll = 304,
    NoAd = 305,
    PurchaseSuccess = 306,
    PurchaseFailed = 307,
    Trapped = 308,
    ConfirmUseTip = 309,
    FreeTip = 310,
    FullTip = 311,
    RewardAdCd = 312,
    WaitText = 313,
    Ready = 314,
    PurchaseTipsNum = 315,

    Congratulations = 400,
    OverMission = 401,
}
