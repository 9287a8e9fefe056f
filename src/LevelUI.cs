/*
 * Level selection screen, laid out as horizontal pages one canvas width wide. Init collects the
 * LevelItem children and maps each id to its game mode and level type. Show jumps to the page
 * holding the furthest open level and refreshes the items, stars and page indicator, and the left
 * and right buttons slide the level root by one page. page must stay in step with the root's x
 * offset, and InitTweenPos has to run before Show or Hide so the star counter's slide has its
 * positions.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class LevelUI : BasePanelUI
{
    public Dictionary<int, GameMode> gameModeDic = new Dictionary<int, GameMode>();
    public Dictionary<int, LevelType> levelTypeDic = new Dictionary<int, LevelType>();
    public Text titleText;
    public GridLayoutGroup gridLayout;
    public Button backBtn;    
    public Button leftBtn;
    public Button rightBtn;
    public Text totalStarText;
    LevelItem[] levelItems;



    public RectTransform levelRootTransform;
    int page;
    public Image[] pageNodes;

    public RectTransform totalStarTsf;
    Vector3 totalStarStartPos;
    Vector3 totalStarEndPos;

    public override void Init()
    {
        base.Init();

        // Setting the cell width to the canvas width makes each grid column exactly one page,
        // matching the slide distance used below.
        gridLayout.cellSize = new Vector2(UICtrl.Instance.canvasTransform.sizeDelta.x, gridLayout.cellSize.y);

        if (null == levelItems || levelItems.Length < 1)
        {
            // Inactive children are included, and the search runs only while the array is still
            // empty.
            levelItems = GetComponentsInChildren<LevelItem>(true);
        }

        gameModeDic.Clear();
        levelTypeDic.Clear();
        string log = string.Empty;
        int length  = levelItems.Length;
        for (int i = 0; i < length; i++)
        {
            // Dictionary.Add throws on a repeated id, so every LevelItem needs a distinct id.
            gameModeDic.Add(levelItems[i].id, levelItems[i].gameMode);
            levelTypeDic.Add(levelItems[i].id, levelItems[i].levelType);

            log += string.Format("{0},{1}_{2}\n",
                levelItems[i].id,
                levelItems[i].levelType,
                levelItems[i].gameMode);
        }

        if(RuntimePlatform.WindowsEditor == Application.platform)
        {
            Debug.Log(log);
        }     
    }

    public void InitTweenPos()
    {
        totalStarStartPos = totalStarTsf.localPosition;
        totalStarEndPos = totalStarStartPos + new Vector3(200.0f, 0.0f);
    }

    public override void Show()
    {
        base.Show();

        titleText.text = Localization.Instance.GetString("title_level");
        // This uses integer division by 4: a maxOpenLevel of 10 gives 11 / 4 = 2, so the root
        // moves to x = -2 × canvas width. The result is capped at page 9.
        page = (LevelManager.Instance.maxOpenLevel + 1) / 4;
        if (page > 9)
            page = 9;
        totalStarTsf.localPosition = totalStarStartPos;
        totalStarTsf.DOLocalMove(totalStarEndPos, TimeData.secTween03);
        GameCtrl.Instance.gameState = GameState.LevelUI;
        UpdateItems();
        UpdatePageNode();
        UpdateTotalStarCount();

        gridLayout.cellSize = new Vector2(UICtrl.Instance.canvasTransform.sizeDelta.x, gridLayout.cellSize.y);
        Tweener tweener = levelRootTransform.DOLocalMoveX(-UICtrl.Instance.canvasTransform.sizeDelta.x * page, TimeData.secTween03);
        tweener.onComplete = delegate ()
        {
            EnablePageBtn(true);
        };
    }

    public override void Hide()
    {
        totalStarTsf.DOLocalMove(totalStarStartPos, TimeData.secTween03);
        base.Hide();
    }

    public override void BtnEvent()
    {
        base.BtnEvent();

        leftBtn.onClick.AddListener(LeftBtnPress);
        rightBtn.onClick.AddListener(RightBtnPress);
        backBtn.onClick.AddListener(BackBtnPress);
    }

    void UpdateItems()
    {
        int length = levelItems.Length;
        for (int i = 0; i < length; i++)
        {
            levelItems[i].UpdateItem();
        }
    }

    void LeftBtnPress()
    {
        SoundManager.Instance.PlayAudio(SoundData.btn);
        EnablePageBtn(false);

        // Page buttons are disabled during the slide because each move is relative to the current
        // x. Overlapping taps would start from a mid-slide position and leave the root off the
        // page grid.
        Tweener tweener = levelRootTransform.DOLocalMoveX(levelRootTransform.localPosition.x + UICtrl.Instance.canvasTransform.sizeDelta.x, TimeData.secTween03);
        tweener.onComplete = delegate()
        {
            EnablePageBtn(true);
        };

        page--;
        UpdatePageNode();
    }

    void RightBtnPress()
    {
        SoundManager.Instance.PlayAudio(SoundData.btn);
        EnablePageBtn(false);

        Tweener tweener = levelRootTransform.DOLocalMoveX(levelRootTransform.localPosition.x - UICtrl.Instance.canvasTransform.sizeDelta.x, TimeData.secTween03);
        tweener.onComplete = delegate ()
        {
            EnablePageBtn(true);
        };

        page++;
        UpdatePageNode();
    }

    void BackBtnPress()
    {
        SoundManager.Instance.PlayAudio(SoundData.btn);
        UICtrl.Instance.mainUI.Show();
        Hide();
    }

    void UpdateTotalStarCount()
    {
        // The denominator is the fixed 120; it is not computed from the level items.
        totalStarText.text = string.Format("{0}/{1}", LevelManager.Instance.GetTotalStar(), 120);
    }

    void UpdatePageNode()
    {
        int length = pageNodes.Length;
        for (int i = 0; i < length; i++)
        {
            if(i == page)
            {
                pageNodes[i].gameObject.SetActive(true);
            }
            else
            {
                pageNodes[i].gameObject.SetActive(false);
            }
        }

        // Left is hidden on page 0 and right on page 9, which keeps page between 0 and 9.
        leftBtn.gameObject.SetActive(0 != page);
        rightBtn.gameObject.SetActive(9 != page);
    }

    void EnablePageBtn(bool _enabled)
    {
        leftBtn.enabled = _enabled;
        rightBtn.enabled = _enabled;
    }
}
