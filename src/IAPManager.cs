/*
 * Connects the game to the in-app purchase store. Init registers every ProductName entry as a
 * product and starts store initialization, and OnInitialized stores the controller and extensions
 * and marks the manager ready. BuyProduct and RestoreTransaction show the loading spinner and
 * start a 30-second timer that shows the connection-failed prompt. Each store callback stops that
 * timer and closes the spinner. A successful purchase either unlocks ad removal or adds tips, and
 * both are saved in PlayerPrefs.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class IAPManager : MonoBehaviour, IStoreListener
{
    private bool m_Inited = false;
    private IStoreController m_controller;
    private IExtensionProvider m_extensions;

    private Coroutine m_timeCoroutine;

    public static IAPManager Instance { get; private set; }

    /// <summary>
    /// Callbacks for the purchase in flight. Each receives the product id, and both are set to null
    /// after either store callback, so only one purchase can be answered at a time.
    /// </summary>
    private Action<string> handleFinished;
    private Action<string> handleFailed;

    public void Init()
    {
        Instance = this;
        //实例化构建者，需要导入Unity IAP SDK
        var builder =
            ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        // The first name returned by Enum.GetNames becomes the non-consumable product and every
        // later name a consumable. Product ids are the enum names themselves, which lets
        // ProcessPurchase parse an id back into its enum value.
        string[] names = Enum.GetNames(typeof(ProductName));
        //需要购买增加的商品
        for (int i = 1; i < names.Length; i++)
        {
            builder.AddProduct(names[i], ProductType.Consumable);
        }
        //需要内购的去广告
        builder.AddProduct(names[0], ProductType.NonConsumable);
        //参数一：IStoreListener的一个实现，用于接收系统响应。
        //参数二：IPurchasingModule接口的一个应用，用于与应用商店通信。
        UnityPurchasing.Initialize(this, builder);
    }
    /// <summary>
    /// 购买
    /// </summary>
    public void BuyProduct(string productId, Action<string> finished = null, Action<string> failed = null)
    {
        // Before the store is ready the request is not queued: it starts initialization and
        // returns with no purchase, spinner or callback, so the caller has to try again later.
        if (!m_Inited)
        {
            Init();
            return;
        }

        UIRoot.Instance.ShowLoading();

        //30秒超时
        m_timeCoroutine = CoroutineManager.Instance.DelayAction(30, () => { UIRoot.Instance.ShowConnectionFailed(); });

        // These are stored before InitiatePurchase so they are in place whichever listener
        // callback answers. A second call before that answer replaces the first caller's
        // callbacks.
        handleFinished = finished;
        handleFailed = failed;
        //判断请求有效性，并回调统一由OnPurchaseFailed处理
        m_controller.InitiatePurchase(productId);
    }

    /// <summary>
    /// Returns the store's localized price string. It returns an empty string while uninitialized,
    /// where it also starts Init, or when no registered product has that id.
    /// </summary>
    public string GetProdectPrice(string productId)
    {
        if (!m_Inited)
        {
            Init();

            return string.Empty;
        }
        Product[] products = m_controller.products.all;
        foreach (var item in products)
        {
            if (item.definition.id.Equals(productId))
            {
                return item.metadata.localizedPriceString;
            }
        }
        return string.Empty;
    }
    /// <summary>
    /// 恢复购买
    /// </summary>
    public void RestoreTransaction()
    {
        // There is no readiness check here, so m_extensions must already have been set by
        // OnInitialized.
        UIRoot.Instance.ShowLoading();

        //30秒超时
        m_timeCoroutine = CoroutineManager.Instance.DelayAction(30, () => { UIRoot.Instance.ShowConnectionFailed(); });

        //苹果恢复购买，安卓不需要恢复
        m_extensions.GetExtension<IAppleExtensions>().RestoreTransactions((result) =>
        {
            if (m_timeCoroutine != null) CoroutineManager.Instance.Stop(m_timeCoroutine);

            if (result)
            {
                UIRoot.Instance.FloatingText(TextID.RestorePurchaseSuccess);
                //恢复购买成功！
            }
            else
            {
                UIRoot.Instance.FloatingText(TextID.RestorePurchaseFailed);
                //恢复购买失败！
            }
            UIRoot.Instance.CloseLoading();
        });
    }

    //以下为回调函数===============
    /// <summary>
    /// 初始化成功
    /// </summary>
    /// <param name="controller">商店控制器</param>
    /// <param name="extensions">商店扩展接口</param>
    void IStoreListener.OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        //本地商品信息
        m_controller = controller;
        //支持平台（Apple App store）的相关功能，比如恢复购买功能
        m_extensions = extensions;
        // The flag is set before the windows are refreshed because GetProdectPrice returns an
        // empty string until it is true. Windows that were never created are skipped, since
        // GetWindow returns null for them.
        m_Inited = true;

        Window_Tips window = WindowManager.Instance.GetWindow<Window_Tips>(WindowName.Window_Tips);
        if (window != null)
        {
            window.RefreshPrice();
        }

        Window_Start s = WindowManager.Instance.GetWindow<Window_Start>(WindowName.Window_Start);
        if (s != null)
        {
            s.m_PriceText.text = GetProdectPrice(ProductName.r8_remove_ad.ToString());
        }
    }
    /// <summary>
    /// 初始化失败
    /// </summary>
    /// <param name="error">错误原因</param>
    void IStoreListener.OnInitializeFailed(InitializationFailureReason error)
    {
        m_Inited = false;
    }
    /// <summary>
    /// 调用交易函数回调
    /// </summary>
    /// <param name="args">商品的信息</param>
    /// <returns>订单流程是否完成</returns>
    PurchaseProcessingResult IStoreListener.ProcessPurchase(PurchaseEventArgs args)
    {
        if (m_timeCoroutine != null) CoroutineManager.Instance.Stop(m_timeCoroutine);

        // The success callback runs before the reward is applied, so it still sees the tip count
        // from before this purchase.
        if (handleFinished != null) handleFinished(args.purchasedProduct.definition.id);

        if (args.purchasedProduct.definition.id.Equals(ProductName.r8_remove_ad.ToString()))
        {
            PlayerPrefs.SetInt(args.purchasedProduct.definition.id, 1);

            AppConst.IsBuyAd = true;
            AdManager.Instance.StopTimer();
        }
        else
        {
            // For consumables the enum value is the tip amount: a product whose ProductName value
            // is 5 adds 5 to TipCount, which is then saved and shown on the counter. Enum.Parse
            // throws if the id is not a ProductName name.
            int value = (int)Enum.Parse(typeof(ProductName), args.purchasedProduct.definition.id);
            AppConst.TipCount += value;

            PlayerPrefs.SetInt("TipCount", AppConst.TipCount);

            UIRoot.Instance.m_TipCountText.text = AppConst.TipCount.ToString();
        }

        UIRoot.Instance.CloseLoading();

        handleFinished = null;
        handleFailed = null;

        return PurchaseProcessingResult.Complete;
    }
    /// <summary>
    /// 购买失败
    /// </summary>
    /// <param name="product">商品的信息</param>
    /// <param name="reason">原因</param>
    void IStoreListener.OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        if (m_timeCoroutine != null) CoroutineManager.Instance.Stop(m_timeCoroutine);

        // Only the failure callback runs here, then both fields are cleared so a later answer
        // cannot reach this caller.
        if (handleFailed != null) handleFailed(product.definition.id);

        handleFailed = null;
        handleFinished = null;

        UIRoot.Instance.CloseLoading();
    }
}
