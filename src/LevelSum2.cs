/*
 * Grid-sum level: the first totalCount children form a grid of consecutive numbers, and a few
 * distinct cells are tinted. The tinted cells' numbers add up to the answer. One random button
 * shows that sum, and the others show nearby positive wrong sums. A correct answer in IsRight
 * rebuilds the grid and the buttons at once.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class LevelSum2 : LevelBase
{
	public GridLayoutGroup grid;
    public int columnCount = 4;
    public int totalCount = 16;
    public int hightLightCount = 3;
	public Color hightLightColor;
	public LevelSum2Button[] buttons;

    private int sum;
	private LevelSum2Item[] allItems;
	private List<LevelSum2Item> itemList = new List<LevelSum2Item>();
    private List<int> randomIndexList = new List<int>();
    
	public override void InitLevel(GameMode _gameMode)
	{
		base.InitLevel (_gameMode);

		if (gameMode == GameMode.Easy) {
			columnCount = 4;
			totalCount = 16;
            hightLightCount = 3;
		} else if (gameMode == GameMode.Normal) {
			columnCount = 5;
			totalCount = 25;
			hightLightCount = 3;
		}  else if (gameMode == GameMode.Hard) {
			columnCount = 5;
			totalCount = 25;
		}
		InitItem ();
	}

    public override void ResetLevel(){
        base.ResetLevel ();
    }
    
	public override void StartLevel(){
		base.StartLevel ();
		UpdateLevel ();
	}
    
	public void UpdateLevel(){
		int itemCount = itemList.Count;
		sum = 0;
		randomIndexList.Clear ();
		SetRandomIndex ();
		
		// The start is 1 to 4, and cells count up from it. For example, start 2 with cells 0, 3
		// and 5 tinted gives 2 + 5 + 7 = 14.
		int start = Random.Range (1,5);
		for(int i=0; i<itemCount;i++)
		{
			int number = i + start;
			if (randomIndexList.Contains (i)) {
				itemList[i].InitItem(hightLightColor, number, this);
				sum += number;
			} else {
				itemList[i].InitItem(Color.white, number, this);
			}
		}

		UpdateButton ();
	}
	
    public bool IsRight(int _sum)
    {
		if (!Singleton<LevelManager>.Instance.isPlaying)
            Singleton<LevelManager>.Instance.UpdateLevelTime ();
		
        bool right = false;
        if (sum == _sum) {
			right = true;
			UpdateLevel();
		}
        return right;
    }
    
	private void InitItem()
	{
		if (allItems == null) {
			allItems = GetComponentsInChildren<LevelSum2Item>(true);
		}

		itemList.Clear ();
		grid.constraintCount = columnCount;
		int itemCount = allItems.Length;
		
		for (int i = 0; i < itemCount; i++) 
		{
			if(i < totalCount){
				itemList.Add(allItems[i]);
			}
			allItems[i].gameObject.SetActive(i < totalCount);
		}
	}

    private void SetRandomIndex(){
        // Indices are drawn until hightLightCount distinct ones exist, so hightLightCount must not
        // exceed totalCount.
        int random = Random.Range (0, totalCount);
        if (!randomIndexList.Contains (random)) {
            randomIndexList.Add(random);
        }
        if(randomIndexList.Count < hightLightCount){
            SetRandomIndex ();
        }
    }

	private void UpdateButton(){
		int length = buttons.Length;
		int randomIndex = Random.Range (0, length);
		for (int i = 0; i < length; i++) {
			if(randomIndex == i){
				buttons[i].Init (sum, this);
			}else{
				buttons[i].Init (GetWrongSum(), this);
			}
		}
	}

	private int GetWrongSum(){
		// Offsets run from -5 to 4, and results that are zero, negative or equal to the sum are
		// drawn again. For example, a sum of 14 gives 9 to 18, except 14.
		int wrongSum = sum + Random.Range (-5, 5);
		if (wrongSum <= 0 || wrongSum == sum) {
			wrongSum = GetWrongSum();
		}
		return wrongSum;
	}
}
