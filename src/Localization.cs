using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 多语言：从 Resources/Localization/English 读取 "key=value" 每行一条
/// </summary>
public class Localization : Singleton<Localization>
{
    private Dictionary<string, string> stringDic;

    /// <summary>
    /// The text of the key; an unknown key gives the key itself.
    /// </summary>
    public string GetString(string key)
    {
        if (null == stringDic)
        {
            LoadStrings();
        }
        string value;
        return stringDic.TryGetValue(key, out value) ? value : key;
    }

    public string GetFormatString(string key, params object[] args)
    {
        return string.Format(GetString(key), args);
    }

    void LoadStrings()
    {
        stringDic = new Dictionary<string, string>();
        TextAsset asset = Resources.Load<TextAsset>("Localization/English");
        foreach (string line in asset.text.Split('\n'))
        {
            int index = line.IndexOf('=');
            if (index > 0)
            {
                stringDic[line.Substring(0, index).Trim()] = line.Substring(index + 1).Trim();
            }
        }
    }
}
