/*
 * Runs a round where several dice groups are shown and the player must tap the group whose pips
 * add up to the most. UpdateLevel rolls a random number of dice for each LevelMaxDiceItem and
 * hands them to its Init, which totals them into that item's sum. The item's button then calls
 * IsRight with that sum. A correct tap rerolls every group before IsRight returns, and InitLevel's
 * difficulty sets how many dice each group may get.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
public class LevelMaxDice : LevelBase
{
    public LevelMaxDiceItem[] diceItems;    // 骰子Items
    public Sprite[] diceSprite; // 骰子图片        6张

    int minDiceCount = 1;
    int maxDiceCount = 3;

    private void BtnPress(int _hand, Transform tsf)
    {
        if (!IsRight(_hand))
        {
            LevelManager.Instance.ReduceSec(2, tsf.position);
        }
        else
        {
            AddScore(1);
        }
    }

    /// <summary>
    /// 初始化关卡
    /// </summary>
    /// <param name="_gameMode"></param>
    public override void InitLevel(GameMode _gameMode)
    {
        base.InitLevel(_gameMode);
        // Dice per group come from an inclusive range: Easy allows 1 to 3, Normal 2 to 4, Hard 3
        // to 4.
        if (gameMode == GameMode.Easy)
        {
            minDiceCount = 1;
            maxDiceCount = 3;
        }
        else if (gameMode == GameMode.Normal)
        {
            minDiceCount = 2;
            maxDiceCount = 4;
        }
        else if (gameMode == GameMode.Hard)
        {
            minDiceCount = 3;
            maxDiceCount = 4;
        }
    }
    /// <summary>
    /// 重置关卡
    /// </summary>
    public override void ResetLevel()
    {
        base.ResetLevel();
    }
    /// <summary>
    /// 开始关卡
    /// </summary>
    public override void StartLevel()
    {
        base.StartLevel();
        UpdateLevel();
    }

    /// <summary>
    /// 刷新关卡
    /// </summary>
    void UpdateLevel()
    {
        int _length = diceItems.Length;

        for (int i = 0; i < _length; i++)
        {
            // The +1 makes maxDiceCount reachable, because Random.Range with int arguments
            // excludes its upper bound.
            int _count = Random.Range(minDiceCount, maxDiceCount + 1);
            List<int> _numList = new List<int>();
            for (int j = 0; j < _count; j++)
            {
                int _num = Random.Range(1, 7);// 因为右边是开区间的,所以上限包含不了7.而1是包含的
                _numList.Add(_num);

                diceItems[i].Init(_numList, this);
            }
        }
    }

    /// <summary>
    /// 判断点击是否正确
    /// </summary>
    /// <param name="_sum"></param>
    /// <returns></returns>
    public bool IsRight(int _sum)
    {
        if (!LevelManager.Instance.isPlaying)
        {
            LevelManager.Instance.UpdateLevelTime();
        }
        bool flag = true;
        // 只要有出现数字大于_sum，即错误
        int _length = diceItems.Length;
        for (int i = 0; i < _length; i++)
        {
            // Ties count as correct, since only a strictly greater sum rejects the tap. With sums
            // 7, 12 and 12, tapping either 12 passes and tapping 7 fails.
            if(diceItems[i].sum > _sum)
            {
                flag = false;
            }
        }

        if(flag)
        {
            UpdateLevel();
        }
        return flag;
    }

    /// <summary>
    /// 根据传入的图片数字，返回制定图片
    /// </summary>
    /// <returns></returns>
    public Sprite GetDiceSprite(int num)
    {
        // Die faces 1 to 6 map to indices 0 to 5, so diceSprite must hold six sprites in face
        // order.
        return diceSprite[num - 1];
    }

}
