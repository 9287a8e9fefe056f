/// <summary>
/// 声音名称
/// </summary>
public class SoundData
{
    public const string btn = UConst.Sound_btn1;
    public const string error = UConst.Sound_error;
}
