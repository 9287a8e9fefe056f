/*
 * A hand-picking round: each turn shows a random hand (1–3) and a target outcome of win, lose or
 * draw. The player taps one of three buttons to choose the hand that gives that outcome against
 * the shown one. BtnPress asks IsRight, which compares the tap against GetWin, GetLose or the
 * shown hand itself. A correct pick starts a new turn through UpdateLevel and then scores a point.
 * A wrong pick plays the error sound and costs two seconds.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LevelHand : LevelBase
{
    public Text targetText;
    public Image targetImage;
    public Sprite sprite1;
    public Sprite sprite2;
    public Sprite sprite3;

    public Button btn1;
    public Button btn2;
    public Button btn3;

    bool isWin=true;
    /// <summary>
    /// Target outcome for the current turn: 1 shows "win", 2 shows "lose", 3 shows "draw", and it
    /// selects which rule IsRight applies.
    /// </summary>
    int rightType=1;
    /// <summary>
    /// Hand on display, 1–3; it picks sprite1, sprite2 or sprite3.
    /// </summary>
    int curHand=1;

    void Start()
    {
        btn1.onClick.AddListener(() =>
        {
            BtnPress(1,btn1.gameObject.transform);
        });

        btn2.onClick.AddListener(() =>
        {
            BtnPress(2,btn2.gameObject.transform);
        });

        btn3.onClick.AddListener(() =>
        {
            BtnPress(3,btn3.gameObject.transform);
        });
    }

    /// <summary>
    /// The button's position, raised by 150 units, is where ReduceSec places its penalty. IsRight
    /// has already drawn the next turn by the time the score is added.
    /// </summary>
    void BtnPress(int _hand,Transform tsf)
    {
        if(!IsRight(_hand))
        {
            Singleton<SoundManager>.Instance.PlayAudio("Audio_error",false,1);
            Singleton<LevelManager>.Instance.ReduceSec(2,tsf.position+Vector3.up*150);
        }
        else
        {
            Singleton<SoundManager>.Instance.PlayAudio("Audio_btn",false,1);
            AddScore(1);
        }
    }

    public override void InitLevel(GameMode _gameMode)
    {
        base.InitLevel(_gameMode);

        if(gameMode==GameMode.Easy)
        {
        }
        else if(gameMode==GameMode.Normal)
        {
        }
        else if(gameMode==GameMode.Hard)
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
        if(gameMode==GameMode.Easy)
        {
            // Random.Range with ints excludes the max, so Easy draws only 1 or 2 (never draw),
            // while Normal and Hard draw 1–3.
            rightType=Random.Range(1,3);
        }
        else if(gameMode==GameMode.Normal||gameMode==GameMode.Hard)
        {
            rightType=Random.Range(1,4);
        }
        
        if(rightType==1)
        {
            targetText.text=Singleton<Localization>.Instance.GetString("win");
        }
        else if(rightType==2)
        {
            targetText.text=Singleton<Localization>.Instance.GetString("lose");
        }
        else if(rightType==3)
        {
            targetText.text=Singleton<Localization>.Instance.GetString("draw");
        }
        // Draws 1–3, so the default case below is not reached.
        curHand=Random.Range(1,4);
        switch (curHand)
        {
            case 1:
                targetImage.sprite=sprite1;
                break;

            case 2:
                targetImage.sprite=sprite2;
                break;

            case 3:
                targetImage.sprite=sprite3;
                break;

            default:
                break;
        }
        // Resizes the image to the newly chosen sprite.
        targetImage.SetNativeSize();
    }

    bool IsRight(int _hand)
    {
        // While LevelManager reports not playing, UpdateLevelTime is called before the tap is
        // judged.
        if(!Singleton<LevelManager>.Instance.isPlaying)
        {
            Singleton<LevelManager>.Instance.UpdateLevelTime();
        }
        bool isRight=false;
        if(rightType==1)
        {
            // Example: curHand 2 with rightType 1 gives GetWin(2)=1, so only button 1 counts.
            if(GetWin(curHand)==_hand)
            {
                isRight=true;
            }
        }
        else if(rightType==2)
        {
            if(GetLose(curHand)==_hand)
            {
                isRight=true;
            }
        }
        else if(rightType==3)
        {
            // For a draw the player must press the same hand that is shown.
            if(curHand==_hand)
            {
                isRight=true;
            }
        }

        if(isRight)
        {
            // The next turn is drawn here, before BtnPress adds the score.
            UpdateLevel();
        }
        
        return isRight;
    }

    //获取能胜利的手势
    int GetWin(int _hand)
    {
        // Maps 1→3, 2→1, 3→2; any other input returns 0, which matches no button.
        int id=0;
        switch (_hand)
        {
            case 1:
                id=3;
                break;

            case 2:
                id=1;
                break;

            case 3:
                id=2;
                break;

            default:
                break;
        }

        return id;
    }

    //获取能失败的手势
    int GetLose(int _hand)
    {
        // The reverse cycle 1→2, 2→3, 3→1, so for any shown hand the win, lose and draw answers
        // are three different buttons.
        int id=0;
        switch (_hand)
        {
            case 1:
                id=2;
                break;

            case 2:
                id=3;
                break;

            case 3:
                id=1;
                break;

            default:
                break;
        }

        return id;
    }
}
