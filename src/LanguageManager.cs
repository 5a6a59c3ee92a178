/*
 * Loads the LanguageText JSON resource once and maps each text ID to its string in the device
 * language. Each entry's Texts array holds one translation per language, indexed by the number
 * GetNowLanguage returns. GetText is a plain lookup into that dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class LanguageInfos
{
    public LanguageInfo[] Infos;
}

[System.Serializable]
public class LanguageInfo
{
    public string ID;
    public string[] Texts;
}

public class LanguageManager : MonoBehaviour
{
    public static LanguageManager Instance { get; private set; }

    private LanguageInfos m_infos;
    private Dictionary<string, string> m_nowLangeDic = new Dictionary<string, string>();

    public void Init()
    {
        Instance = this;

        TextAsset text = Resources.Load<TextAsset>("LanguageText");
        m_infos = JsonUtility.FromJson<LanguageInfos>(text.text);

        int nowLange = GetNowLanguage();

        for (int i = 0; i < m_infos.Infos.Length; i++)
        {
            // Add throws on a duplicate ID. A Texts array shorter than the chosen index throws
            // IndexOutOfRangeException.
            m_nowLangeDic.Add(m_infos.Infos[i].ID, m_infos.Infos[i].Texts[nowLange]);
        }
    }

    public string GetText(string id)
    {
        string value = string.Empty;
        // On a miss TryGetValue sets value to null, so callers get null rather than the empty
        // string it started with.
        if (!m_nowLangeDic.TryGetValue(id, out value))
            Debug.LogError("Language Not Found");
        return value;
    }

    private int GetNowLanguage()
    {
        switch (Application.systemLanguage)
        {
            case SystemLanguage.ChineseSimplified:
            case SystemLanguage.ChineseTraditional:
            case SystemLanguage.Chinese:
                return 0;
            case SystemLanguage.English:
                return 1;
            case SystemLanguage.German:
                return 2;
            case SystemLanguage.Russian:
                return 3;
            case SystemLanguage.French:
                return 4;
            case SystemLanguage.Japanese:
                return 5;
            case SystemLanguage.Korean:
                return 6;
        }

        // Any system language not listed above falls back to index 1, the same column as English.
        return 1;
    }
}
