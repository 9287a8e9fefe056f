/*
 * Answer button for LevelSum2: a tap asks IsRight and adds a point on a match, and otherwise calls
 * ReduceSec with 2 and plays the error clip. New numbers slide in from y = -100 while the old one
 * moves up to 100. The two Text references swap when the slide finishes.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LevelSum2Button : MonoBehaviour {
	public Button btn;
	public Text text1;
	public Text text2;
	
	private Text curText;
	private Text nextText;
	private int number;
	private LevelSum2 levelSum2;
	
	void Start () {
		btn.onClick.AddListener (() => {
			if(!levelSum2.IsRight(number)){
                Singleton<LevelManager>.Instance.ReduceSec(2, transform.position);
                Singleton<SoundManager>.Instance.PlayAudio("Audio_error", false, 1);
            }else{
				levelSum2.AddScore(1);
                Singleton<SoundManager>.Instance.PlayAudio("Audio_btn", false, 1);
            }
		});
	}
	
	public void Init(int _number, LevelSum2 ls2){
		
		number = _number;
		levelSum2 = ls2;
		
		// The first call only lays out the pair and shows the number, with no slide.
		if (curText == null) {
            text1.rectTransform.localPosition = new Vector3(0, 0);
            text2.rectTransform.localPosition = new Vector3(0, -100);
			curText = text1;
			nextText = text2;
			curText.text = number.ToString ();
		} else {
			nextText.text = number.ToString ();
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
