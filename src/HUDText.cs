/*
 * Shows a floating "-NSec" penalty label at a world position. The label rises 60 units, then fades
 * toward an end colour whose default alpha is zero.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class HUDText : MonoBehaviour
{
    public RectTransform reduceSecRoot;
    public Text reduceSecText;
    public Color reduceSecStartColor = Color.red;
    public Color reduceSecEndColor = new Color(1.0f, 0.0f, 0.0f, 0.0f);

    public void ShowReduceSec(int sec , Vector3 pos)
    {
        reduceSecRoot.position = pos;
        reduceSecText.text = string.Format("-{0}Sec", sec);
        reduceSecText.color = reduceSecStartColor;
        // Colour and offset are reset on every call, so each label starts from the same colour and
        // origin whatever the previous one left behind.
        reduceSecText.rectTransform.localPosition = Vector3.zero;
        Tweener tweener = reduceSecText.rectTransform.DOLocalMove(new Vector3(0.0f, 60), TimeData.secTween05);
        tweener.onComplete = delegate ()
        {
            reduceSecText.DOColor(reduceSecEndColor, TimeData.secTween02);
        };
    }
}
