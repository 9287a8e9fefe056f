using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 渠道、版本号、商店页和推广游戏
/// </summary>
public class Main : Singleton<Main>
{
    public EChannelType channelType = EChannelType.None;
    public string showVersion = "v1.0";
    public List<HKeyGameData> hkeyGameDatas = new List<HKeyGameData>();

    public void OpenCurGameOnMarket()
    {
        OpenGameOnMarket(Application.identifier);
    }

    public void OpenGameOnMarket(string packageName)
    {
        Application.OpenURL("market://details?id=" + packageName);
    }

    public HKeyGameData GetRandomHKeyGameData()
    {
        // Any index below Count can be picked, so the list must not be empty.
        return hkeyGameDatas[Random.Range(0, hkeyGameDatas.Count)];
    }
}
