/// <summary>
/// 汉诺塔视图：侧视图，俯视图
/// </summary>
public enum ViewType
{
    Side,
    Top
}
