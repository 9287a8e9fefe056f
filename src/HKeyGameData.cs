/// <summary>
/// 推广游戏数据
/// </summary>
[System.Serializable]
public class HKeyGameData
{
    public string name;
    /// <summary>
    /// Joined to UConst.HKeyGameIconPath to load the sprite from Resources.
    /// </summary>
    public string icon;
    public string packageName;
}
