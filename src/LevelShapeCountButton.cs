/*
 * Answer button that shows a number for LevelShapeCount; a tap asks IsRight, adding a point on a
 * match and otherwise calling ReduceSec with 2 and playing the error clip. Two Text objects take
 * turns: the new number slides in from below while the old one slides up, and the references swap
 * when the slide ends.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LevelShapeCountButton : MonoBehaviour{
	public Button btn;
	public Text text1;
	public Text text2;

	private Text curText;
	private Text nextText;
	private int number;
	private LevelShapeCount levelShapeCount;
	
	void Start () {
		btn.onClick.AddListener (() => {
			if(!levelShapeCount.IsRight(number)){
                Singleton<LevelManager>.Instance.ReduceSec(2, transform.position);
                Singleton<SoundManager>.Instance.PlayAudio("Audio_error", false, 1);
            }else{
				levelShapeCount.AddScore(1);
                Singleton<SoundManager>.Instance.PlayAudio("Audio_btn", false, 1);
            }});
	}
	
	public void Init(int _number, LevelShapeCount lsc){

		number = _number;
		levelShapeCount = lsc;

		// The first call has no current text yet, so it places the pair and shows the number
		// without animating.
		if (curText == null) {
			text1.rectTransform.localPosition = new Vector3 (0, 0);
			text2.rectTransform.localPosition = new Vector3 (0, -100);
			curText = text1;
			nextText = text2;
			curText.text = number.ToString ();
		} else {
			// A slide still running is finished first, so its swap happens before the next number
			// is written.
			curText.rectTransform.DOKill (true);
			nextText.rectTransform.DOKill (true);
			nextText.text = number.ToString ();
			curText.rectTransform.DOLocalMove (new Vector3 (0, 100), 0.3f);
			Tweener twr = nextText.rectTransform.DOLocalMove (new Vector3 (0, 0), 0.3f);
			// After the swap, the hidden text waits at y = -100, ready for the next change.
			twr.onComplete = delegate() {
				Text c = curText;
				curText = nextText;
				nextText = c;
                nextText.rectTransform.localPosition = new Vector3(0, -100);
			};
		}
	}
}
