/*
 * Shows one emoji sprite as a button and reports each tap to the LevelOddEmoji set in Init.
 * Tapping the odd one adds a point and plays the button clip. Tapping any other calls ReduceSec
 * with 2 and this item's position, and plays the error clip. In both cases the result is then
 * passed to IsRight, after the score or ReduceSec step.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelOddEmojiItem : MonoBehaviour {
	public Image emojiImage;
	public Button btn;

	private bool isOdd;
	private LevelOddEmoji levelOddEmoji;

	// Use this for initialization
	void Start () {
		btn.onClick.AddListener (() => {
            if(!isOdd)
            {
                Singleton<LevelManager>.Instance.ReduceSec(2, transform.position);
                Singleton<SoundManager>.Instance.PlayAudio("Audio_error", false, 1);
            }
            else
            {
                levelOddEmoji.AddScore(1);
                Singleton<SoundManager>.Instance.PlayAudio("Audio_btn", false, 1);
            }
			levelOddEmoji.IsRight(isOdd); 
			});
	}
	
	public void Init(Sprite _sprite, bool _isOdd, LevelOddEmoji loe){
		emojiImage.sprite = _sprite;
		isOdd = _isOdd;
		levelOddEmoji = loe;
	}
}
