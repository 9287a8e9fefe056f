/*
 * A matching round: a side-view stack of discs is built from random size and color lists. The
 * player must tap the one top-view item that shows the same stack. UpdateLevel hands the same
 * lists to sideItem and to one randomly chosen top item flagged as right. Every other top item
 * gets freshly drawn lists of the same length. Items call back GetColor and GetSprite while
 * drawing and IsRight when tapped, and only a right tap draws a new round.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelHanoi : LevelBase
{
    /// <summary>
    /// Indexed by the color ids 0–5 from GetRandomColorList.
    /// </summary>
    public Color[] hanoiColor;
    /// <summary>
    /// Indexed by disc size minus one.
    /// </summary>
    public Sprite[] topViewSprites;

    public LevelHanoiItem sideItem;
    public LevelHanoiItem[] topItems;

    /// <summary>
    /// Inclusive lower bound for the disc count; maxCount is the exclusive upper bound, since both
    /// go into the int Random.Range.
    /// </summary>
    int minCount=3;
    int maxCount=5;

    public override void InitLevel(GameMode _gameMode)
    {
        base.InitLevel(_gameMode);

        if(gameMode==GameMode.Easy)
        {
            // Easy gives Random.Range(3,5), so 3 or 4 discs.
            maxCount=5;
        }
        else if(gameMode==GameMode.Normal)
        {
            // Gives Random.Range(3,6), so 3, 4 or 5 discs.
            maxCount=6;
        }
        else if(gameMode==GameMode.Hard)
        {
            maxCount=6;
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
        int count=Random.Range(minCount,maxCount);
        List<int> sizeList=GetRandomSizeList(count);
        List<int> colorList=GetRandomColorList(count);

        // The side item draws the reference stack and has no right flag, so tapping it takes the
        // wrong-answer path.
        sideItem.InitItem(sizeList,colorList,this);

        int topItemCount=topItems.Length;
        // Exactly one top item gets the flag; every other index takes the else branch.
        int rightTopItemId=Random.Range(0,topItemCount);

        for (int i = 0; i < topItemCount; i++)
        {
            if(i==rightTopItemId)
            {
                topItems[i].InitItem(sizeList,colorList,this,true);
            }
            else
            {
                // Wrong items use the same disc count as the right one, so their stacks are the
                // same height.
                int wrongCount = count;

                topItems[i].InitItem(
                    GetRandomSizeList(wrongCount),
                    GetRandomColorList(wrongCount),this);
            }
        }
    }

    /// <summary>
    /// Chooses one fixed size pattern for the count, listed from first to last disc; sizes may
    /// repeat, as in 1,2,2. Any count other than 3–6 returns an empty list.
    /// </summary>
    List<int> GetRandomSizeList(int count)
    {
        List<int> sizeList=new List<int>();

        int type=0;

        if(count==3)
        {
            // Gives 1–4, one value per case below.
            type=Random.Range(1,5);

            switch (type)
            {
                case 1:
                    sizeList.Add(1);
                    sizeList.Add(2);
                    sizeList.Add(3);
                    break;

                case 2:
                    sizeList.Add(1);
                    sizeList.Add(2);
                    sizeList.Add(2);
                    break;

                case 3:
                    sizeList.Add(2);
                    sizeList.Add(2);
                    sizeList.Add(3);
                    break;

                case 4:
                    sizeList.Add(2);
                    sizeList.Add(1);
                    sizeList.Add(3);
                    break;

                default:
                    break;
            }
        }
        else if(count==4)
        {
            // Gives 1–4, one value per case below.
            type=Random.Range(1,5);

            switch (type)
            {
                case 1:
                    sizeList.Add(1);
                    sizeList.Add(2);
                    sizeList.Add(3);
                    sizeList.Add(4);
                    break;

                case 2:
                    sizeList.Add(1);
                    sizeList.Add(3);
                    sizeList.Add(2);
                    sizeList.Add(4);
                    break;

                case 3:
                    sizeList.Add(1);
                    sizeList.Add(2);
                    sizeList.Add(2);
                    sizeList.Add(3);
                    break;

                case 4:
                    sizeList.Add(1);
                    sizeList.Add(2);
                    sizeList.Add(3);
                    sizeList.Add(3);
                    break;

                default:
                    break;
            }
        }
        else if(count==5)
        {
            // Gives 1–5, one value per case below.
            type=Random.Range(1,6);

            switch (type)
            {
                case 1:
                    sizeList.Add(1);
                    sizeList.Add(2);
                    sizeList.Add(2);
                    sizeList.Add(3);
                    sizeList.Add(4);
                    break;

                case 2:
                    sizeList.Add(1);
                    sizeList.Add(2);
                    sizeList.Add(3);
                    sizeList.Add(3);
                    sizeList.Add(4);
                    break;

                case 3:
                    sizeList.Add(1);
                    sizeList.Add(2);
                    sizeList.Add(3);
                    sizeList.Add(4);
                    sizeList.Add(5);
                    break;

                case 4:
                    sizeList.Add(1);
                    sizeList.Add(3);
                    sizeList.Add(3);
                    sizeList.Add(4);
                    sizeList.Add(5);
                    break;

                case 5:
                    sizeList.Add(1);
                    sizeList.Add(3);
                    sizeList.Add(4);
                    sizeList.Add(4);
                    sizeList.Add(5);
                    break;

                default:
                    break;
            }
        }
        else if(count==6)
        {
            type=Random.Range(1,7);

            switch (type)
            {
                case 1:
                    sizeList.Add(1);
                    sizeList.Add(2);
                    sizeList.Add(3);
                    sizeList.Add(4);
                    sizeList.Add(5);
                    sizeList.Add(6);
                    break;

                case 2:
                    sizeList.Add(1);
                    sizeList.Add(2);
                    sizeList.Add(2);
                    sizeList.Add(3);
                    sizeList.Add(4);
                    sizeList.Add(5);
                    break;

                case 3:
                    sizeList.Add(1);
                    sizeList.Add(2);
                    sizeList.Add(3);
                    sizeList.Add(3);
                    sizeList.Add(4);
                    sizeList.Add(5);
                    break;

                case 4:
                    sizeList.Add(1);
                    sizeList.Add(2);
                    sizeList.Add(3);
                    sizeList.Add(4);
                    sizeList.Add(4);
                    sizeList.Add(5);
                    break;

                case 5:
                    sizeList.Add(1);
                    sizeList.Add(2);
                    sizeList.Add(2);
                    sizeList.Add(4);
                    sizeList.Add(5);
                    sizeList.Add(6);
                    break;

                default:
                    break;
            }
        }

        return sizeList;
    }

    List<int> GetRandomColorList(int count)
    {
        List<int> colorList=new List<int>();

        // Keeps drawing ids 0–5 and skips repeats, so every color in a stack is distinct. The loop
        // can only finish when count is at most 6.
        while(colorList.Count<count)
        {
            int randomColorId=Random.Range(0,6);
            if(!colorList.Contains(randomColorId))
            {
                colorList.Add(randomColorId);
            }
        }

        return colorList;
    }

    public Color GetColor(int index)
    {
        // Any id at or beyond the array's length gives black.
        if(index<hanoiColor.Length)
        {
            return hanoiColor[index];
        }
        return Color.black;
    }

    public Sprite GetSprite(int size)
    {
        Sprite sprite=null;
        // Size 1 reads element 0; the size must lie between 1 and the array's length.
        sprite=topViewSprites[size-1];

        return sprite;
    }

    /// <summary>
    /// Called by an item after every tap; a wrong tap leaves the current round on screen.
    /// </summary>
    public void IsRight(bool isRight)
    {
        if(!Singleton<LevelManager>.Instance.isPlaying)
        {
            Singleton<LevelManager>.Instance.UpdateLevelTime();
        } 

        if(isRight)
        {
            UpdateLevel();
        }
    }
}
