/*
 * Shows one answer color as a button and reports taps to LevelMissColor. The first Show after the
 * button was hidden slides it up into place; every Show tweens it to the new color. A tap passes
 * the stored color to IsRight.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LevelMissColorButton : MonoBehaviour
{
    public RectTransform rootTsf;
    public Button btn;
    public Image image;

    Color curColor;
    Vector3 showPos = Vector3.zero;
    Vector3 hidePos = new Vector3(0, -250, 0);

    bool isShow;
    LevelMissColor lmc;
    private void Start()
    {
        btn.onClick.AddListener(OnBtnPress);
    }

    private void OnBtnPress()
    {
        bool isRight = lmc.IsRight(curColor);
        if (!isRight)
        {
            LevelManager.Instance.ReduceSec(2, rootTsf.position);
            SoundManager.Instance.PlayAudio("Audio_error");
        }
        else
        {
            lmc.AddScore(1);
            SoundManager.Instance.PlayAudio("Audio_btn");
        }
    }

    public void Show(Color color, LevelMissColor _lmc)
    {
        if (!isShow)
        {
            // The owner is kept only when the button appears; later Show calls while it is visible
            // just recolor it.
            lmc = _lmc;
            image.rectTransform.localPosition = hidePos;
            rootTsf.gameObject.SetActive(true);
            image.rectTransform.DOLocalMove(showPos, 0.3f);
            isShow = true;
        }

        UpdateColor(color);
    }

    public void Hide()
    {
        rootTsf.gameObject.SetActive(false);
        isShow = false;
    }

    public void UpdateColor(Color color)
    {
        // curColor is set at once while the image fades over 0.3 seconds, so a tap mid-fade is
        // judged by the new color.
        curColor = color;
        image.DOColor(curColor, 0.3f);
    }
}
