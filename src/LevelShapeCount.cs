/*
 * Runs rounds of adding or subtracting two shape counts. Each round picks an operator and two
 * counts, and has the left and right items draw that many shapes. It stores the answer and writes
 * it on one random button, with near-miss values on the others. A button tap calls IsRight, and a
 * correct answer starts the next round at once.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class LevelShapeCount : LevelBase {
    public Color[] colorPalette;
	public Sprite[] sprites;
	public LevelShapeCountButton[] buttons;
	public LevelShapeCountItem leftItem;
	public LevelShapeCountItem rightItem;
	public Text addSubText;
	
	public bool isAdd;
	private int minCount = 0;
	private int maxCount = 0;
	private int rightResult;
	
	public bool IsRight(int _number){
		if (!Singleton<LevelManager>.Instance.isPlaying)
            Singleton<LevelManager>.Instance.UpdateLevelTime ();
		
		bool right = true;
		if (rightResult != _number) {
			right = false;
		}
		if (right) {
			UpdateLevel ();
		}
		
		return right;
	}
	
	public override void InitLevel(GameMode _gameMode){
		base.InitLevel (_gameMode);

        if (gameMode == GameMode.Easy){
			minCount = 3;
			maxCount = 8;
		}else if(gameMode == GameMode.Normal){
			minCount = 5;
			maxCount = 10;
		}else if(gameMode == GameMode.Hard){
			minCount = 7;
			maxCount = 10;
        }
	}
	
	public override void ResetLevel(){
		base.ResetLevel ();
	}
	
	public override void StartLevel(){
		base.StartLevel ();
		UpdateLevel ();
	}
	
	private void UpdateLevel(){
		if (Random.value > 0.5f) {
			isAdd = true;
		} else {
			isAdd = false;
		}
		
		// The int upper bound is exclusive, so Easy draws 3 to 7, Normal 5 to 9 and Hard 7 to 9.
		// Subtraction can give a negative answer, for example 3 - 7 = -4.
		int leftCount = Random.Range(minCount, maxCount);
		int rightCount = Random.Range(minCount, maxCount);
		
		leftItem.UpdateItem (leftCount, this);
		rightItem.UpdateItem (rightCount, this);

		if (isAdd) {
			rightResult = leftCount + rightCount;
			addSubText.text = "+";
		} else {
			rightResult = leftCount - rightCount;
			addSubText.text = "-";
		}

		UpdateButtons ();
	}
	
	private void UpdateButtons(){
		int randomBtn = Random.Range (0, buttons.Length);
		for (int i = 0; i < buttons.Length; i++) {
			if(i == randomBtn){
				buttons[i].Init(rightResult, this);
			}else{
				// Offsets run from -5 to 4, and an offset of 0 becomes +1, so a wrong button never
				// shows the answer. For example, an answer of 10 gives 5 to 14, except 10.
				int wrongOffset = Random.Range(-5, 5) + rightResult;
				if(wrongOffset == rightResult){
					wrongOffset ++;
				}
				buttons[i].Init(wrongOffset, this);
			}
		}
	}
	
	public Sprite GetRandomSprite(){
		int randomIndex = Random.Range (0, sprites.Length);
		var sp = sprites [randomIndex];
		return sp;
	}

    public Color GetRandomColor()
    {
        int rInint = Random.Range(0, colorPalette.Length);
        var c = colorPalette[rInint];
        return c;
    }
}
