/*
 * Each round picks a target sum and shows it. One random LevelSumItem gets that exact sum, and the
 * others get the sum plus a random offset. A correct pick in IsRight starts a new round at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSum : LevelBase
{
    public Text targetText;
    public int sum;
    public LevelSumItem[] sumItems;

    /// <summary>
    /// These defaults apply only when the mode matches none of the three cases in InitLevel.
    /// </summary>
    private int minSum = 8;
    private int maxSum = 20;
    private int minWrongOffset = 10;
    private int maxWrongOffset = 20;

    public override void InitLevel(GameMode _gameMode)
    {
        base.InitLevel(_gameMode);

        if (gameMode == GameMode.Easy)
        {
            minSum = 8;
            maxSum = 30;
            minWrongOffset = -5;
            maxWrongOffset = 5;
        }
        else if (gameMode == GameMode.Normal)
        {
            minSum = 15;
            maxSum = 50;
            minWrongOffset = -3;
            maxWrongOffset = 3;
        }
        else if (gameMode == GameMode.Hard)
        {
            minSum = 22;
            maxSum = 70;
            minWrongOffset = -3;
            maxWrongOffset = 3;
        }
    }

    public override void ResetLevel()
    {
        base.ResetLevel();
    }

    public override void StartLevel()
    {
        base.StartLevel();
        UpdateLevel();
    }

    void UpdateLevel()
    {
        // Adding 1 makes maxSum reachable, so Easy draws 8 to 30.
        sum = Random.Range(minSum, maxSum + 1);
        targetText.text = sum.ToString();

        int randomItem = Random.Range(0, sumItems.Length);
        for (int i = 0; i < sumItems.Length; i++)
        {
            if (i == randomItem)
            {
                sumItems[i].Init(sum, this);
            }
            else
            {
                // The upper offset bound is exclusive, so Easy offsets run from -5 to 4, and
                // Normal and Hard offsets run from -3 to 2.
                sumItems[i].Init(sum + Random.Range(minWrongOffset, maxWrongOffset), this);
            }
        }
    }

    public bool IsRight(int _sum)
    {
		if (!Singleton<LevelManager>.Instance.isPlaying)
            Singleton<LevelManager>.Instance.UpdateLevelTime ();
		
        bool right = false;
        if (sum == _sum)
        {
            right = true;
        }
        if (right)
        {
            // The new round is set up before the item's click handler adds the point.
            UpdateLevel();
        }
        return right;
    }
}
