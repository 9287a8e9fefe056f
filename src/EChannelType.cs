/// <summary>
/// 渠道类型
/// </summary>
public enum EChannelType
{
    None,
    GooglePlay,
    CS_Android_Google,
    Game4399,
    Inland
}
