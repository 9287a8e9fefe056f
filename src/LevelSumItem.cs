/*
 * Answer choice for LevelSum that stores a sum but displays it as two random addends. A tap
 * compares the stored sum through IsRight, adding a point on a match, and otherwise playing the
 * error clip and calling ReduceSec with 2. Changes use the same sliding two-text swap as the other
 * answer items.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LevelSumItem : MonoBehaviour {

    public Text text1;
    public Text text2;
    public Button itemButton;

    private Text curText;
    private Text nextText;

    private int curSum;
    private LevelSum ls;

    void Start()
    {
        itemButton.onClick.AddListener(OnButtonPress);
    }

    void OnButtonPress()
    {
        if (!ls.IsRight(curSum))
        {
            Singleton<SoundManager>.Instance.PlayAudio("Audio_error", false, 1);
            Singleton<LevelManager>.Instance.ReduceSec(2, transform.position);
        }
        else
        {
            Singleton<SoundManager>.Instance.PlayAudio("Audio_btn", false, 1);
            ls.AddScore(1);
        }
    }

    public void Init(int sum, LevelSum _ls)
    {
        curSum = sum;
        ls = _ls;

        if (curText == null)
        {
            text1.rectTransform.localPosition = new Vector3(0, 0);
            text2.rectTransform.localPosition = new Vector3(0, -100);
            curText = text1;
            nextText = text2;
            curText.text = GetTextStr(sum);
        }
        else
        {
            // A fresh split is drawn on every Init, so the same sum can show as different
            // additions.
            nextText.text = GetTextStr(sum);
            curText.rectTransform.DOLocalMove(new Vector3(0, 100), 0.3f);
            Tweener twr = nextText.rectTransform.DOLocalMove(new Vector3(0, 0), 0.3f);
            twr.onComplete = delegate ()
            {
                Text c = curText;
                curText = nextText;
                nextText = c;
                nextText.rectTransform.localPosition = new Vector3(0, -100);
            };
        }
    }

    string GetTextStr(int sum)
    {
        string textStr = string.Empty;
        // The first addend runs from 1 to sum - 1, so both parts are at least 1. For example, sum
        // 12 with a first addend of 5 gives "5+7".
        int firstInt = Random.Range(1, sum);
        int secondInt = sum - firstInt;
        textStr = string.Format("{0}+{1}", firstInt, secondInt);
        return textStr;
    }
}
