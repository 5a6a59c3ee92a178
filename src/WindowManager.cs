/*
 * Creates windows from prefabs under AppConst.WindowPath on first request, parents them under the
 * UI root's window panel and caches them by WindowName. Closing hides a window by default and
 * keeps it cached, so reopening calls Open on the same instance with its old state. Only isDestroy
 * removes a window. GetWindow reaches a cached window without opening it.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

public class WindowManager : MonoBehaviour
{
    public static WindowManager Instance { get; private set; }

    public RectTransform m_Root { get; private set; }

    //存储所有已实例化的窗口
    private Dictionary<WindowName, WindowBase> m_windowDic = new Dictionary<WindowName, WindowBase>();

    //初始化
    public void Init()
    {
        Instance = this;
        m_Root = GameManager.Instance.m_UIRoot.m_WindowPanel;
    }

    public T OpenWindow<T>(WindowName name) where T : WindowBase
    {
        // Init runs only when the instance is created, while Open runs every time. A missing
        // prefab returns null, and the cast throws if the component is not a T.
        if (!m_windowDic.TryGetValue(name, out WindowBase window))
        {
            GameObject windowPrefab = Resources.Load<GameObject>(AppConst.WindowPath + name.ToString());

            if (windowPrefab == null)
            {
                Debug.LogError(AppConst.WindowPath + "下不存在窗口预制体" + name.ToString());

                return null;
            }

            window = Instantiate(windowPrefab).GetComponent<WindowBase>();
            window.transform.SetParent(m_Root, false);

            m_windowDic.Add(name, window);

            window.Init(this, name);
        }

        window.Open();

        return (T)window;
    }

    public void CloseWindow(WindowName name, bool isDestroy = false)
    {
        if (!m_windowDic.TryGetValue(name, out WindowBase window))
        {
            Debug.LogError("不存在可关闭窗口：" + name.ToString());
            return;
        }

        window.Close();

        if (isDestroy)
        {
            // Removing the entry means the next OpenWindow builds and initializes a fresh
            // instance.
            m_windowDic.Remove(name);

            Destroy(window.gameObject);
        }
        else
        {
            window.gameObject.SetActive(false);
        }
    }

    public T GetWindow<T>(WindowName name) where T : WindowBase
    {
        // Hidden windows are still returned here. Only windows never created or already destroyed
        // give null, with a warning.
        if (!m_windowDic.TryGetValue(name, out WindowBase window))
        {
            Debug.LogWarning("不存在已打开窗口：" + name.ToString());

            return null;
        }

        return (T)window;
    }
}
