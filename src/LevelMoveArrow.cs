/*
 * Runs a round where two arrow graphics point one way while sliding across the screen; the player
 * must press the button matching where they point. The four buttons send codes 1 to 4 for up,
 * down, left and right. UpdateLevel picks a new pointing direction, rotates every image in both
 * arrows to it and starts them sliding along a separately random path. A correct press starts a
 * new round from inside IsRight, and difficulty changes nothing here.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class LevelMoveArrow : LevelBase
{
    public Button buttonUp;
    public Button buttonDown;
    public Button buttonLeft;
    public Button buttonRight;

    public RectTransform arrowTsf1;
    public RectTransform arrowTsf2;

    Image[] arrow1Images;
    Image[] arrow2Images;

    Tweener tw1;
    Tweener tw2;

    float width;
    float height;
    Vector3 startPos;
    Vector3 endPos;

    int curDirection;
    private void Start()
    {
        // Travel spans from minus to plus these sizes, so an arrow 400 wide crosses 800 units
        // horizontally.
        width = arrowTsf1.sizeDelta.x;
        height = arrowTsf2.sizeDelta.y;
        buttonUp.onClick.AddListener(() =>
        {
            BtnPress(1, buttonUp.transform);
        });
        buttonDown.onClick.AddListener(() =>
        {
            BtnPress(2, buttonDown.transform);
        });
        buttonLeft.onClick.AddListener(() =>
        {
            BtnPress(3, buttonLeft.transform);
        });
        buttonRight.onClick.AddListener(() =>
        {
            BtnPress(4, buttonRight.transform);
        });
    }

    private void BtnPress(int _hand, Transform tsf)
    {
        if (!IsRight(_hand))
        {
            SoundManager.Instance.PlayAudio("Audio_error");
            LevelManager.Instance.ReduceSec(2, tsf.position);
        }
        else
        {
            AddScore(1);
            SoundManager.Instance.PlayAudio("Audio_btn");
        }

    }

    public override void InitLevel(GameMode _gameMode)
    {
        base.InitLevel(_gameMode);

        if (gameMode == GameMode.Easy)
        { }
        else if (gameMode == GameMode.Normal)
        {

        }
        else if (gameMode == GameMode.Hard)
        {

        }
    }

    public override void ResetLevel()
    {
        base.ResetLevel();
    }

    public override void StartLevel()
    {
        base.StartLevel();
        UpdateLevel();
    }

    void UpdateLevel()
    {
        SetArrowDisplayDirection();
        MoveArrow();
    }

    bool IsRight(int _direction)
    {
        if (!LevelManager.Instance.isPlaying)
        {
            LevelManager.Instance.UpdateLevelTime();
        }
        bool flag = false;
        // Only the pointing direction counts; the slide direction chosen in MoveArrow has no
        // effect on the answer.
        if (_direction == curDirection)
        {
            flag = true;
        }

        if(flag)
        {
            UpdateLevel();
        }
        return flag;
    }

    /// <summary>
    /// 设置箭头显示方向
    /// </summary>
    void SetArrowDisplayDirection()
    {
        int _randomIndex = Random.Range(1, 5);
        curDirection = _randomIndex;

        int rotate = 0;

        // Rotation is about z, where a positive angle turns counterclockwise. Code 3 turns 90
        // degrees, code 4 turns -90 and code 2 flips 180.
        switch (curDirection)
        {
            case 1:
                rotate = 0;
                break;
            case 2:
                rotate = 180;
                break;
            case 3:
                rotate = 90;
                break;
            case 4:
                rotate = -90;
                break;
        }

        // Image lists are gathered once, inactive children included, and reused on later rounds.
        if (null == arrow1Images || arrow1Images.Length < 1)
            arrow1Images = arrowTsf1.GetComponentsInChildren<Image>(true);
        if (null == arrow2Images || arrow2Images.Length < 1)
            arrow2Images = arrowTsf2.GetComponentsInChildren<Image>(true);

        int _totalCount = arrow1Images.Length;

        for (int i = 0; i < _totalCount; i++)
        {
            arrow1Images[i].rectTransform.DORotate(new Vector3(0, 0, rotate), 0.3f);
        }

        _totalCount = arrow2Images.Length;
        for (int i = 0; i < _totalCount; i++)
        {
            arrow2Images[i].rectTransform.DORotate(new Vector3(0, 0, rotate), 0.3f);
        }
    }
    void MoveArrow()
    {
        // 随机起始点 1:下到上. 2:上到下. 3左到右 4右到左
        int _randomIndex = Random.Range(1, 5);
        // Both loops are infinite, so the old tweens must be killed or they would keep moving the
        // arrows alongside the new ones. Passing false leaves the arrows where they are instead of
        // jumping to the end.
        if (null != tw1)
        {
            tw1.Kill(false);
        }
        if (null != tw2)
        {
            tw2.Kill(false);
        }
        switch (_randomIndex)
        {
            case 1:
                startPos = new Vector3(0, -height);
                endPos = new Vector3(0, height);
                break;
            case 2:
                startPos = new Vector3(0, height);
                endPos = new Vector3(0, -height);
                break;
            case 3:
                startPos = new Vector3(-width, 0);
                endPos = new Vector3(width, 0);
                break;
            case 4:
                startPos = new Vector3(width, 0);
                endPos = new Vector3(-width, 0);
                break;
        }

        arrowTsf2.localPosition = startPos;
        arrowTsf1.localPosition = startPos;
        // Each pass takes 4 seconds at a linear pace and restarts from startPos. The second arrow
        // waits 2 seconds once before starting, so it runs half a pass behind: when arrow 1 is at
        // the center, arrow 2 is just leaving startPos.
        tw1 = arrowTsf1.DOLocalMove(endPos, 4).SetEase(Ease.Linear).SetLoops(-1);
        tw2 = arrowTsf2.DOLocalMove(endPos, 4).SetEase(Ease.Linear).SetDelay(2).SetLoops(-1);

    }
}
