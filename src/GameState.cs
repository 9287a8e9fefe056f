/// <summary>
/// 游戏状态
/// </summary>
public enum GameState
{
    MainUI,
    LevelUI,
    PlayUI,
    ResultUI
}
