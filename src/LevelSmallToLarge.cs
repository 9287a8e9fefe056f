/*
 * Tap-in-order level: it activates the first totalCount grid children, gives them a shuffled set
 * of 1 to n, and accepts only the number after the last correct one. Each correctly tapped tile
 * then takes a new number above all the shown ones from GetNextNumber, so the sequence keeps
 * going.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class LevelSmallToLarge : LevelBase
{
    public GridLayoutGroup grid;
    public int columnCount = 4;
    public int totalCount = 12;

    private LevelSmallToLargeItem[] allItems;
    private List<LevelSmallToLargeItem> itemList = new List<LevelSmallToLargeItem>();

    private int curNumber;
    private int maxNumber;
    
	public override void InitLevel(GameMode _gameMode)
	{
		base.InitLevel (_gameMode);

		if (gameMode == GameMode.Easy) {
			columnCount = 4;
			totalCount = 12;
		} else if (gameMode == GameMode.Normal) {
			columnCount = 5;
			totalCount = 20;
		} else if (gameMode == GameMode.Hard) {
			columnCount = 6;
			totalCount = 30;
		}
		InitItem ();
	}
	
	public override void ResetLevel(){
        // Counting restarts from 1 and the numbers are reshuffled, which also resets maxNumber to
        // the tile count.
        curNumber = 0;
        InitItem();
        base.ResetLevel ();
	}
	
	public override void StartLevel(){
		base.StartLevel ();
		UpdateLevel ();
	}
	
	private void UpdateLevel(){
	}
	
    public bool IsRight(int _number)
    {
		if (!Singleton<LevelManager>.Instance.isPlaying)
            Singleton<LevelManager>.Instance.UpdateLevelTime ();
		
        bool right = false;
        // Only curNumber + 1 matches, so after 3 only 4 is right. A miss leaves the count
        // unchanged.
        if (_number == curNumber + 1)
        {
            right = true;
            curNumber = _number;
        }

        return right;
    }

    private void InitItem()
    {
        if (allItems == null)
        {
            allItems = GetComponentsInChildren<LevelSmallToLargeItem>(true);
        }

        itemList.Clear();
        grid.constraintCount = columnCount;

        int itemCount = allItems.Length;

        for (int i = 0; i < itemCount; i++)
        {
            if (i < totalCount)
            {
                itemList.Add(allItems[i]);
            }
            allItems[i].gameObject.SetActive(i < totalCount);
        }

        itemCount = itemList.Count;
        List<int> numbers = new List<int>();

        // Tiles start with 1 to n, so the next number handed out is n + 1. With fewer children
        // than totalCount, n is the child count.
        maxNumber = itemCount;
        for (int j = 0; j < itemCount; j++)
        {
            numbers.Add(j + 1);
        }

        for (int j = 0; j < itemCount; j++)
        {
            var c = numbers.Count;
            // The int upper bound is exclusive, so every remaining number can be picked.
            var randomIndex = Random.Range(0, c);
            itemList[j].InitItem(numbers[randomIndex], this);
            numbers.RemoveAt(randomIndex);
        }
    }
    public int GetNextNumber()
    {
        // Easy has 12 tiles, so the first correct tap gets 13 and the next one gets 14.
        maxNumber++;
        return maxNumber;
    }
}
