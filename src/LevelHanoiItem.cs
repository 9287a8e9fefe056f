/*
 * Draws one disc stack into its child Images and reports taps to LevelHanoi. Children are keyed by
 * their numeric names. InitItem shrinks every child to zero, then fills one image per disc,
 * starting from the highest key. The side view sets each width from the disc size, while the top
 * view uses LevelHanoi's sprite for that size; both take their color from LevelHanoi.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelHanoiItem : MonoBehaviour
{
    public ViewType viewType;
    public Button itemBtn;
    LevelHanoi lh;

    bool isRight;

    Dictionary<int,Image> imageDic=new Dictionary<int,Image>();

    float topViewSize=50;
    float topViewSizeHeight=30;
    float sideViewSize=40;
    
    void Start()
    {
        if(null!=itemBtn)
        {
            itemBtn.onClick.AddListener(ItemBtnPress);
        }
    }

    /// <summary>
    /// Items are wrong unless the caller passes true.
    /// </summary>
    public void InitItem(List<int> _sizeList,List<int> _colorList,LevelHanoi _lh,bool _isRight=false)
    {
        isRight=_isRight;
        InitImageDic();
        lh=_lh;

        foreach (var item in imageDic)
        {
            // Zero size keeps images that this stack does not reuse invisible.
            item.Value.rectTransform.sizeDelta=Vector2.zero;
        }

        int index=_sizeList.Count;

        for (int i = 0; i < _sizeList.Count; i++)
        {
            // Example: with 3 discs, list entry 0 goes to key 3 and entry 2 to key 1.
            int indexKey=index-i;
            if(viewType==ViewType.Side)
            {
                // Width is 50 units per size step with a fixed height of 30, so size 3 is 150 by
                // 30.
                imageDic[indexKey].rectTransform.sizeDelta=new Vector2(topViewSize*
                _sizeList[i],topViewSizeHeight);
            }
            else if(viewType==ViewType.Top)
            {
                imageDic[indexKey].sprite=lh.GetSprite(_sizeList[i]);
                imageDic[indexKey].SetNativeSize();
            }

            imageDic[indexKey].color=lh.GetColor(_colorList[i]);
        }
    }

    void InitImageDic()
    {
        // Built once, on the first InitItem. Every child Image except the one named "Item" needs
        // an integer name, or int.Parse throws; a repeated name makes Add throw.
        if(imageDic.Count<1)
        {
            Image[] imagesArr=GetComponentsInChildren<Image>();
            if(imagesArr!=null)
            {
                for (int i = 0; i < imagesArr.Length; i++)
                {
                    if(!imagesArr[i].name.Equals("Item"))
                    {
                        int key=int.Parse(imagesArr[i].name);
                        imageDic.Add(key,imagesArr[i]);
                    }
                }
            }
        }
    }

    void ItemBtnPress()
    {
        if(!isRight)
        {
            // The two-second penalty is placed at this item's position.
            Singleton<LevelManager>.Instance.ReduceSec(2,transform.position);
            Singleton<SoundManager>.Instance.PlayAudio("Audio_error",false,1);
        }
        else
        {
            lh.AddScore(1);
            Singleton<SoundManager>.Instance.PlayAudio("Audio_btn",false,1);
        }

        // LevelHanoi draws a new round only when this is true.
        lh.IsRight(isRight);
    }
}
