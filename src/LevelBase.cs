/*
 * Holds a level's score and its three star thresholds, and gives subclasses virtual hooks to set
 * the mode, reset and start a round. AddScore reports each change to the shared progress display.
 * GetLevelStar rates the score against thresholds that InitStarCountData reads from LevelManager.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelBase : MonoBehaviour
{
    public LevelType levelType;
    public GameMode gameMode;
    public int score = 0;

    [HideInInspector]
    public int oneStarScore = 0;
    [HideInInspector]
    public int twoStarScore = 0;
    [HideInInspector]
    public int threeStarScore = 0;

    #region 用于各关重写

    public virtual void InitLevel(GameMode _gameMode)
    {
        gameMode = _gameMode;
    }

    /// <summary>
    /// 重置游戏关卡
    /// </summary>
    public virtual void ResetLevel()
    {
        score = 0;
    }

    /// <summary>
    /// 开始关卡
    /// </summary>
    public virtual void StartLevel()
    {

    }
    #endregion

    #region 游戏内通用

    /// <summary>
    /// 获得游戏的星级
    /// </summary>
    /// <returns></returns>
    public int GetLevelStar()
    {
        // Each threshold is checked in turn and a later pass overwrites an earlier one, so
        // thresholds of 10, 20 and 30 give a score of 25 two stars. Below the first threshold the
        // result stays -1.
        int result = -1;
        if (score >= oneStarScore)
        {
            result = 1;
        }
        if (score >= twoStarScore)
        {
            result = 2;
        }
        if (score >= threeStarScore)
        {
            result = 3;
        }
        return result;
    }


    /// <summary>
    /// 通关游戏加分
    /// </summary>
    /// <param name="_score"></param>
    public void AddScore(int _score)
    {
        score += _score;
        Singleton<UICtrl>.Instance.timeAndProgress.UpdateProgress(this);
    }

    /// <summary>
    /// 获得关卡的数据
    /// </summary>
    public void InitStarCountData()
    {
        List<int> list = null;
        // The key depends on gameMode, so this must follow InitLevel. A missing entry, or one with
        // fewer than three values, leaves the thresholds as they were.
        if (Singleton<LevelManager>.Instance.levelStarDataDic.TryGetValue(Singleton<LevelManager>.Instance.GetLevelKey(levelType, gameMode), out list))
        {
            if (list.Count < 3)
            {
                return;
            }
            else
            {
                oneStarScore = list[0];
                twoStarScore = list[1];
                threeStarScore = list[2];
            }
        }
    }

    #endregion

}
