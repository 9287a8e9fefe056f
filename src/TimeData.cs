/// <summary>
/// 动画时长
/// </summary>
public class TimeData
{
    /// <summary>
    /// Seconds; the digits in each name are tenths, so 02 is 0.2.
    /// </summary>
    public const float secTween02 = 0.2f;
    public const float secTween03 = 0.3f;
    public const float secTween05 = 0.5f;
}
