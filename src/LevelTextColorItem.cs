/*
 * One answer button whose label slides between two Text objects. The first Init puts text1 in view
 * and text2 100 units below; later Inits write the new word into the hidden one and slide both up,
 * swapping the references when the slide ends. A tap asks LevelTextColor whether this item's named
 * colour is right, adding a point on a hit and costing two seconds on a miss.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LevelTextColorItem : MonoBehaviour
{
    public Button btn;
    Text curText;
    Text nextText;
    public Text text1;
    public Text text2;
    Color curColor;
    Color showColor;

    LevelTextColor ltc;

    void Start()
    {
        btn.onClick.AddListener(BtnPress);
    }

    void BtnPress()
    {
        bool right = ltc.IsRight(curColor);
        if (!right)
        {
            LevelManager.Instance.ReduceSec(2, curText.rectTransform.position);
        }
        else
        {
            ltc.AddScore(1);
        }
    }

    public void Init(Color _color, string _colorStr, Color _showColor, LevelTextColor _ltc)
    {
        ltc = _ltc;
        curColor = _color;
        showColor = _showColor;

        if(null == curText)
        {
            text1.rectTransform.localPosition = new Vector3(0.0f, 0.0f);
            text2.rectTransform.localPosition = new Vector3(0.0f, -100.0f);

            curText = text1;
            nextText = text2;

            curText.text = _colorStr;
            curText.color = _showColor;
        }
        else
        {
            // A slide still running is finished first, so its swap happens before the next word
            // is written.
            curText.rectTransform.DOKill(true);
            nextText.rectTransform.DOKill(true);
            nextText.text = _colorStr;
            nextText.color = showColor;

            curText.rectTransform.DOLocalMove(new Vector3(0.0f, 100.0f), TimeData.secTween03);
            Tweener tweener =  nextText.rectTransform.DOLocalMove(new Vector3(0.0f, 0.0f), TimeData.secTween03);
            // After the swap, the text that slid off the top goes back to -100, so the next Init
            // can slide it in from below.
            tweener.onComplete = delegate ()
            {
                Text temp = curText;
                curText = nextText;
                nextText = temp;

                nextText.rectTransform.localPosition = new Vector3(0.0f, -100.0f);
            };  
        }   
    }
}
