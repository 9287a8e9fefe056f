/*
 * Runs a sorting queue of figure images, each showing a man or woman sprite in a random palette
 * colour, and the player taps the button that matches the front figure. A correct tap flies the
 * front image to the pressed button and shifts every other image one node forward. The front image
 * is then recycled to the last node with new looks. itemList holds the queue order with index 0 as
 * the front, and moveToPos carries the pressed button's position from IsRight into UpdateLevel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LevelToilet : LevelBase
{
    public Color[] colorPalete;
    public Button manBtn;
    public Button womenBtn;
    public Image[] imageItems;
    public RectTransform[] tsfNode;
    public Sprite manSprite;
    public Sprite womenSprite;
    List<Image> itemList = new List<Image>();
    Vector3 moveToPos = Vector3.zero;

    void Start()
    {
        manBtn.onClick.AddListener(() =>
        {
            // 1 and 2 are the gender codes that GenderBtnPress maps to manSprite and womenSprite.
            GenderBtnPress(1, manBtn.image.rectTransform);
        });

        womenBtn.onClick.AddListener(()=>
        {
            GenderBtnPress(2, womenBtn.image.rectTransform);
        });
    }

    public override void InitLevel(GameMode _gameMode)
    {
        base.InitLevel(_gameMode);

        if (GameMode.Easy == gameMode)
        {

        }
        else if (GameMode.Normal == gameMode)
        {

        }
        else if (GameMode.Hard == gameMode)
        {

        }
    }

    public override void ResetLevel()
    {
        // The queue is rebuilt before the base reset runs, with each image back at its local
        // origin and given a fresh random sprite and colour.
        InitItemList();

        base.ResetLevel();   
    }

    public override void StartLevel()
    {
        base.StartLevel();

        UpdateLevel();
    }

    void UpdateLevel()
    {
        if(LevelManager.Instance.isPlaying)
        {
            // Both buttons stay disabled until the front image's move ends, so a second tap cannot
            // act on a queue that is still being rotated.
            manBtn.enabled = false;
            womenBtn.enabled = false;

            int length = itemList.Count;
            for (int i = 0; i < length; i++)
            {
                if(0 == i)
                {
                    Tweener tweener = itemList[i].rectTransform.DOMove(moveToPos, TimeData.secTween03);
                    tweener.onComplete = delegate ()
                    {
                        // The front image reappears at the last node, so tsfNode needs at least as
                        // many entries as itemList.
                        itemList[0].rectTransform.position = tsfNode[length - 1].position;
                        Image im = itemList[0];
                        im.color = GetRandomColor();
                        im.sprite = GetRandomSprite();
                        im.SetNativeSize();

                        itemList.RemoveAt(0);
                        itemList.Add(im);

                        manBtn.enabled = true;
                        womenBtn.enabled = true;
                    };
                }
                else
                {
                    // Image i moves to node i - 1. With four images, images 1, 2 and 3 go to nodes
                    // 0, 1 and 2 while image 0 leaves for moveToPos.
                    itemList[i].rectTransform.DOMove(tsfNode[i - 1].position, TimeData.secTween03);
                }
            }
        }      
    }

    void InitItemList()
    {
        itemList.Clear();
        int length = imageItems.Length;
        for (int i = 0; i < length; i++)
        {
            imageItems[i].rectTransform.localPosition = Vector3.zero;
            imageItems[i].sprite = GetRandomSprite();
            imageItems[i].color = GetRandomColor();
            imageItems[i].SetNativeSize();
            itemList.Add(imageItems[i]);
        }
    }

    Sprite GetRandomSprite()
    {
        Sprite sprite = null;
        // Random.value ranges over 0 to 1, so each sprite is picked about half the time.
        if (Random.value > 0.5f)
        {
            sprite = manSprite;
        }
        else
        {
            sprite = womenSprite;
        }

        return sprite;
    }

    Color GetRandomColor()
    {
        int ran = Random.Range(0, colorPalete.Length);
        return colorPalete[ran];
    }

    void GenderBtnPress(int gender, RectTransform rectTsf)
    {       
        Sprite sprite = null;
        if (1 == gender)
        {
            sprite = manSprite;
        }
        else if (2 == gender)
        {
            sprite = womenSprite;
        }

        if (IsRight(sprite, rectTsf))
        {
            AddScore(1);
            SoundManager.Instance.PlayAudio(SoundData.btn);
        }
        else
        {
            LevelManager.Instance.ReduceSec(2, rectTsf.position);
            SoundManager.Instance.PlayAudio(SoundData.error);
        }
    }

    bool IsRight(Sprite curSprite, RectTransform rectTsf)
    {
        if(!LevelManager.Instance.isPlaying)
        {
            LevelManager.Instance.UpdateLevelTime();
        }

        bool right = false;
        if(curSprite == itemList[0].sprite)
        {
            right = true;
        }

        if(right)
        {
            moveToPos = rectTsf.position;
            UpdateLevel();
        }

        return right;
    }
}
