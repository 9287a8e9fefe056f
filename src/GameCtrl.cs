/*
 * Startup sequence: loads level and score data, sets canvas scaling and shows the main UI, then
 * 0.1 seconds later sets the tween start positions of the progress and level UI.
 */
using DG.Tweening;
using Fentadex;
using UnityEngine;

/// <summary>
/// 游戏控制
/// </summary>
public class GameCtrl : Singleton<GameCtrl>
{

    /// <summary>
    /// 游戏状态
    /// </summary>
    public GameState gameState;
    private void Start()
    {
        Singleton<LevelManager>.Instance.InitLevelData();
        Singleton<LevelManager>.Instance.InitLevelScoreData();
        Singleton<UICtrl>.Instance.SetCanvasScaler();//设置Canvas Scaler
        // Invoke looks the method up by its name string, so renaming LateStart silently stops it
        // from running.
        Invoke("LateStart", .1f);
        Singleton<UICtrl>.Instance.mainUI.Show();

    }

    private void LateStart()
    {
        Singleton<UICtrl>.Instance.timeAndProgress.InitTweenPos();//初始化UI
        Singleton<UICtrl>.Instance.levelUI.InitTweenPos();//初始化UI
    }
    private void Update()
    {

    }
}
