/*
 * Numbered tile for LevelSmallToLarge. A correct tap adds a point and replaces the number with the
 * next one from the level. A wrong tap calls ReduceSec with 2 and plays the error clip.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LevelSmallToLargeItem : MonoBehaviour
{
    public Text text1;
    public Text text2;
    public Button itemButton;

    private Text curText;
    private Text nextText;

    public int curNumber;
    private LevelSmallToLarge lsl;

    void Start()
    {
        itemButton.onClick.AddListener(ItemButtonPress);
    }

    public void InitItem(int number,LevelSmallToLarge _lsl)
    {
        lsl = _lsl;

        text1.rectTransform.localPosition = new Vector3(0, 0);
        text2.rectTransform.localPosition = new Vector3(0, -110);
        curText = text1;
        nextText = text2;

        curNumber = number;
        curText.text = number.ToString();
    }

    public void UpdateItem(int number)
    {
        // The number changes at once, so a tap during the 0.3 s slide is checked against the new
        // value.
        curNumber = number;
        nextText.text = curNumber.ToString();
        curText.rectTransform.DOLocalMove(new Vector3(0, 110), 0.3f);
        Tweener twr = nextText.rectTransform.DOLocalMove(new Vector3(0, 0), 0.3f);
        twr.onComplete = delegate () {
            Text c = curText;
            curText = nextText;
            nextText = c;
            // Swapping roles keeps curText at y = 0 and parks the spare text at -110, below the
            // tile, for the next change.
            nextText.rectTransform.localPosition = new Vector3(0, -110);
        };
    }

    void ItemButtonPress()
    {
        bool right = lsl.IsRight(curNumber);
        if (!right)
        {
            Singleton<LevelManager>.Instance.ReduceSec(2, transform.position);
            Singleton<SoundManager>.Instance.PlayAudio("Audio_error", false, 1);
        }
        else
        {
			lsl.AddScore(1);
            UpdateItem(lsl.GetNextNumber());
            Singleton<SoundManager>.Instance.PlayAudio("Audio_btn", false, 1);
        }
    }
}
