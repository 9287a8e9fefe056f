/*
 * One growing square. Init pops it in at a start size and a random tilt, and StartDoSize grows it
 * to the level's endSize. When it either finishes growing or is released, its colour goes back to
 * the level's pool and the object is destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class LevelBiggerSquareItem : MonoBehaviour
{
    public RectTransform rectTsf;
    public Image squareImage;

    public LevelBiggerSquare lbs;
    public Color curColor;

    float startSize = 0;

    Tweener twr;
    public void Init(Color _color, LevelBiggerSquare _lbs, float _startSize)
    {
        lbs = _lbs;
        curColor = _color;
        squareImage.color = curColor;
        startSize = _startSize;
        rectTsf.DOSizeDelta(Vector2.one * startSize, 0.2f);
        rectTsf.DOLocalRotate(new Vector3(0, 0, Random.Range(0, 180)), 0.1f);

        startSize = _startSize;

        // Growth begins 0.3 s later, after the 0.2 s pop-in. Before play, IsBigger starts it
        // instead.
        if(Singleton<LevelManager>.Instance.isPlaying)
            base.Invoke("StartDoSize", 0.3f);
    }

    public void StartDoSize()
    {
        // The duration is scaled by the growth left: with endSize 250, startSize 150 and lifeTime
        // 2.5, it lasts 0.4 × 2.5 = 1 s.
        float lifeTime = ((lbs.endSize - startSize) / lbs.endSize) * lbs.lifeTime;
        twr = rectTsf.DOSizeDelta(Vector2.one * lbs.endSize, lifeTime);
        twr.onComplete = () =>
        {
            //回收颜色
            lbs.RecycleColor(curColor);
            lbs.itemList.Remove(this);
            Destroy(gameObject);
        };
    }

    public void Release()
    {
        //回收颜色
        lbs.RecycleColor(curColor);
        Destroy(gameObject);
        if (twr != null)
        {
            // Clearing onComplete keeps a later completion from recycling the colour or touching
            // itemList a second time.
            twr.onComplete = null;
            twr = null;
        }
    }
}
