/*
 * Base class for every mission scene. Init stores the manager and mission name. Open shows the
 * scene, opens the bag and chat windows, starts the first chat, and restores hint-unlock state
 * from PlayerPrefs. Close empties the bag and stops the ad timer. Hint unlocking is tracked either
 * as a bought hint or as an index into m_AdNeedTime, advanced by AdPlus, while Update accumulates
 * m_WaitTime since the last advance. Serialized CSInfo, MEInfo and chat data describe combining,
 * splitting, special items and dialogue for the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class MissionBase : MonoBehaviour {

    public Sprite[] m_TipSprites;

    #region 组合、分解物品和特殊物品（出发其他界面的）

    [SerializeField]
    //组合物品信息
    public CSInfo[] m_CombiInfos;

    //分解物品信息
    [SerializeField]
    public CSInfo[] m_SplitInfos;

    //特殊逻辑物品信息
    [SerializeField]
    public MEInfo[] m_MEinfos;

    #endregion

    #region 任务界面聊天数据相关

    [SerializeField]
    public ChatDatas[] m_ChatDatas;

    public Action[] m_ChatActions { get; protected set; }

    #endregion

    #region 怎么解锁谜题

    //打开广告Tip需要的时长
    public int[] m_AdNeedTime;

    /// <summary>
    /// Holds one flag per m_AdNeedTime entry, loaded in Open. It stays null when a bought hint is
    /// found.
    /// </summary>
    internal bool[] m_IsWatchAd;

    //广告需要等待时间（当前）
    public int m_NowNeedTime
    {
        get
        {
            // Once every ad hint is used, or a purchase leaves the index at -1, the wait reads as 0.
            if (m_NowAdIndex < 0 || m_NowAdIndex >= m_AdNeedTime.Length)
                return 0;
            else
                return m_AdNeedTime[m_NowAdIndex];
        }
    }

    /// <summary>
    /// Stays -1 until Open runs. After that it is the index of the next ad hint.
    /// </summary>
    internal int m_NowAdIndex = -1;

    /// <summary>
    /// Seconds accumulated frame by frame in Update and reset to 0 by AdPlus.
    /// </summary>
    internal float m_WaitTime;

    //是否购买了Tip
    internal bool m_BuyTip;

    #endregion

    public MissionName m_MissionName { get; private set; }

    public Window_Bag m_Bag { get; private set; }

    public AdManager m_AdManager { get; private set; }

    public Window_Chat m_Chat { get; private set; }

    protected MissionManager m_manager { get; private set; }

    /// <summary>
    /// Init must run first, because the PlayerPrefs keys built here come from m_MissionName.
    /// </summary>
    public virtual void Open()
    {
        gameObject.SetActive(true);

        m_Bag = WindowManager.Instance.OpenWindow<Window_Bag>(WindowName.Window_Bag);

        //清除任务额外的界面
        UIRoot.Instance.ClearMissionExtends();

        m_AdManager = AdManager.Instance;

        m_Chat = WindowManager.Instance.OpenWindow<Window_Chat>(WindowName.Window_Chat);

        // Always shows the first chat set, so m_ChatDatas must not be empty; the chat's Close starts
        // the ad timer once it finishes.
        m_Chat.OpenWindow(m_ChatDatas[0], null, true);

        //解锁
        if (PlayerPrefs.GetInt(m_MissionName.ToString() + "Tip") == 1)
            m_BuyTip = true;
        else
        {
            // Example with three entries. Saved flags 1,1,0 leave the loop at index 1, and the
            // increment makes it 2. With no flags saved, the index goes from -1 to 0. The index
            // follows the last saved flag, so flags 1,0,1 give 3, which equals Length, and
            // m_NowNeedTime then reads 0.
            m_IsWatchAd = new bool[m_AdNeedTime.Length];
            m_NowAdIndex = -1;

            for(int i = 0; i < m_IsWatchAd.Length; i++)
            {
                // The key is the mission name plus "FreeTip" plus the index. A missing key reads
                // 0, which means not watched.
                m_IsWatchAd[i] = PlayerPrefs.GetInt(m_MissionName.ToString() + "FreeTip" + i, 0) == 1 ? true: false;
                
                if (m_IsWatchAd[i])
                    m_NowAdIndex = i;
            }
            m_NowAdIndex++;
        }
    }

    public virtual void Init(MissionManager manager, MissionName name)
    {
        m_manager = manager;

        m_MissionName = name;
    }

    /// <summary>
    /// Moves to the next ad hint and restarts the wait count from zero.
    /// </summary>
    public void AdPlus()
    {
        m_NowAdIndex++;
        m_WaitTime = 0;
    }

    private void Update()
    {
        m_WaitTime += Time.deltaTime;
    }

    public virtual void Close()
    {
        // Requires Open to have run, because m_Bag and m_AdManager are set there.
        m_Bag.Clear();

        m_AdManager.StopTimer();
    }

    public void Btn_MissionOver()
    {
        GameManager.Instance.GoNext();
    }
}

[Serializable]
public class CSInfo
{
    public string m_OldName;

    public string m_PartName;

    public string m_NewName;

    public ItemType m_ItemType;

    public Sprite m_Sprite;

    public Sprite m_BigSprite;

    public GameObject m_AnimGo;
}

[Serializable]
public class MEInfo
{
    public string m_Name;

    public string m_Parent;

    public GameObject m_MEGo;
}

[Serializable]
public class ChatDatas
{
    public string[] m_NPCNamesId;

    public Sprite[] m_NPCSprites;

    public ChatData[] m_NPCChatData;

    public SelectionData m_SelectionData;
}
[Serializable]
public class ChatData
{
    public int m_NPCIndex;

    public string m_NPCTextId;
}

[Serializable]
public class SelectionData
{
    public string[] m_SelectionIds;
}
