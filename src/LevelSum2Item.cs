/*
 * One grid cell of LevelSum2, showing a number on a colored background. Each InitItem fades the
 * background to the given color over 0.3 s. It rolls the new number in with the same two-text
 * slide as the answer buttons.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class LevelSum2Item : MonoBehaviour
{
	public Text text1;
	public Text text2;
	
	private Text curText;
	private Text nextText;
	
    public int curNumber;
	public Image colorImage;

	private LevelSum2 levelSum2;
	
    void Start()
    {
    }
	
	public void InitItem(Color imageColor, int number, LevelSum2 ls2)
	{
		curNumber = number;
		levelSum2 = ls2;
        colorImage.DOColor(imageColor, 0.3f);
        
		// Only the first call places the texts directly. Later calls animate from the positions
		// left by the last swap.
		if (curText == null) {
            text1.rectTransform.localPosition = new Vector3(0, 0);
            text2.rectTransform.localPosition = new Vector3(0, -100);
			curText = text1;
			nextText = text2;
			curText.text = curNumber.ToString ();
		} else {
			nextText.text = curNumber.ToString ();
			curText.rectTransform.DOLocalMove (new Vector3 (0, 100), 0.3f);
			Tweener twr = nextText.rectTransform.DOLocalMove (new Vector3 (0, 0), 0.3f);
			twr.onComplete = delegate() {
				Text c = curText;
				curText = nextText;
				nextText = c;
				nextText.rectTransform.localPosition = new Vector3(0, -100);
			};
		}
	}
}
