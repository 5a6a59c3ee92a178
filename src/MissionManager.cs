/*
 * Loads level prefabs from Resources on first use, parents them under the UI root's mission panel
 * and caches them by MissionName. OpenMission makes the opened level current in m_MissionNow.
 * CloseMission closes a level and by default destroys it and drops it from the cache. Init reads
 * the panel through GameManager's UIRoot, so that must exist first.
 */
using System.Collections.Generic;
using UnityEngine;

public class MissionManager : MonoBehaviour
{
    public static MissionManager Instance { get; private set; }

    public RectTransform m_Root { get; private set; }

    //存放所有访问过的关卡
    private Dictionary<MissionName, MissionBase> m_missionDic = new Dictionary<MissionName, MissionBase>();

    //当前启动的关卡
    internal MissionBase m_MissionNow = null;

    //游戏中只存在一个关卡
    public void Init()
    {
        Instance = this;
        m_Root = GameManager.Instance.m_UIRoot.m_MissionPanel;
    }

    public T OpenMission<T>(MissionName name) where T : MissionBase
    {
        // TryGetValue writes straight into m_MissionNow, so a miss sets it to null first. If the
        // prefab is then missing, there is no current level.
        if (!m_missionDic.TryGetValue(name, out m_MissionNow))
        {
            GameObject missionPrefab = Resources.Load<GameObject>(AppConst.MissionPath + name.ToString());

            if (missionPrefab == null)
            {
                Debug.LogError(AppConst.MissionPath + "下不存在关卡预制体" + name.ToString());

                return null;
            }

            m_MissionNow = Instantiate(missionPrefab).GetComponent<MissionBase>();
            m_MissionNow.transform.SetParent(m_Root, false);

            m_missionDic.Add(name, m_MissionNow);

            // Init runs once per instance, when it is created; Open runs on every call. The cast
            // throws if the level is not a T.
            m_MissionNow.Init(this, name);
        }

        m_MissionNow.Open();

        return (T)m_MissionNow;
    }

    public void CloseMission(MissionName name, bool isDestroy = true)
    {
        if (!m_missionDic.TryGetValue(name, out MissionBase mission))
        {
            Debug.LogError("不存在可关闭关卡：" + name.ToString());
            return;
        }

        mission.Close();

        // Destroying is the default here. With false the level stays cached and hidden, and a
        // later OpenMission reuses it.
        if (isDestroy)
        {
            m_missionDic.Remove(name);
            Destroy(mission.gameObject);
        }
        else
        {
            mission.gameObject.SetActive(false);
        }
    }

    public T GetMission<T>(MissionName name) where T : MissionBase
    {
        if (!m_missionDic.TryGetValue(name, out MissionBase mission))
        {
            Debug.LogWarning("不存在已打开关卡：" + name.ToString());

            return null;
        }

        return (T)mission;
    }

    public void CloseMissionNow()
    {
        // This needs a current level. It also clears m_MissionNow, which CloseMission alone never
        // does.
        CloseMission(m_MissionNow.m_MissionName);

        m_MissionNow = null;
    }
}
