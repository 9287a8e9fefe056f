/*
 * Timing level: a red line sweeps back and forth across a bar made of three panels, and a press
 * scores when the line is inside the middle panel. Each hit pauses the line, resizes the panels to
 * a new random middle width, and then resumes. A miss calls ReduceSec with 2 at the line's
 * position, and the line resumes sooner.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LevelSunShine : LevelBase
{

    public Button sunshineBtn;
    public Text sunshineText;

    public RectTransform rectTsf1;
    public RectTransform rectTsf2;
    public RectTransform rectTsf3;
    public RectTransform redLineTsf;
    public RectTransform leftLine;
    public RectTransform rightLine;

    Tweener twr;
    float updateLeveldurTime = 0.3f;
    float redLineMoveTime = 1.5f;
    /// <summary>
    /// The three panel widths always add up to this value.
    /// </summary>
    const float barWidth = 536;

    int sunShineWidthMin = 80;
    int sunShineWidthMax = 130;

    void Start()
    {
        sunshineBtn.onClick.AddListener(OnSunShineBtnPress);
    }

    void OnSunShineBtnPress()
    {
        // Presses while the line is paused between checks are ignored.
        if (twr == null || !twr.IsPlaying()) return;

        if (!IsSunshine())
        {
			Singleton<LevelManager>.Instance.ReduceSec(2, redLineTsf.position);
            Singleton<SoundManager>.Instance.PlayAudio("Audio_error", false, 1);
        }else
		{
			AddScore(1);
            Singleton<SoundManager>.Instance.PlayAudio("Audio_btn", false, 1);
        }
    }

	public override void InitLevel(GameMode _gameMode){
		base.InitLevel (_gameMode);
        sunshineText.text = Singleton<Localization>.Instance.GetString("btn_sunshine");

        if (gameMode == GameMode.Easy){
            redLineMoveTime = 1.5f;
            sunShineWidthMin = 80;
            sunShineWidthMax = 130;
        }else if (gameMode == GameMode.Normal){
            redLineMoveTime = 1f;
            sunShineWidthMin = 80;
            sunShineWidthMax = 110;
        }else if (gameMode == GameMode.Hard){
            redLineMoveTime = 0.8f;
            sunShineWidthMin = 60;
            sunShineWidthMax = 100;
        }

		// A replayed level rewinds the line to where it started and replaces the tween, so the
		// mode's move time applies.
		if(twr != null){
			twr.Restart (true, -1);
			twr.Kill ();
		}
		// Init move of red line;
		twr = redLineTsf.DOLocalMove(new Vector3(-253f, 0), redLineMoveTime);
		twr.SetLoops (-1, LoopType.Yoyo);
		twr.SetEase (Ease.Linear);
	}
	
	public override void ResetLevel(){
		base.ResetLevel ();
	}
	
	public override void StartLevel(){
		base.StartLevel ();
		UpdateLevel ();
	}
	
	private void UpdateLevel(){
		// Both bounds are ints, so the upper one is exclusive, and Easy widths run from 80 to 129.
		float sun = Random.Range (sunShineWidthMin, sunShineWidthMax);
		// The left panel takes 20% to 80% of the width the middle leaves. For example, a middle
		// width of 100 and a factor of 0.5 give left 218 and right 218.
		float left = Random.Range (0.2f, 0.8f) * (barWidth - sun);
		float right = barWidth - left - sun;
		
		rectTsf1.DOSizeDelta (new Vector2 (left, 188f), updateLeveldurTime);
		rectTsf2.DOSizeDelta (new Vector2 (sun, 188f), updateLeveldurTime);
		rectTsf3.DOSizeDelta (new Vector2 (right, 188f), updateLeveldurTime);
    }

    bool IsSunshine()
    {
		if (!Singleton<LevelManager>.Instance.isPlaying)
			Singleton<LevelManager>.Instance.UpdateLevelTime ();
		
        bool isRight = false;
        // The line must be strictly between the two markers' world x positions.
        if (redLineTsf.position.x < rightLine.position.x && redLineTsf.position.x > leftLine.position.x)
            isRight = true;
        
        PauseRedLine();

        if (isRight)
        {
            UpdateLevel();
            // The line waits for the 0.3 s resize to finish before resuming. Invoke finds
            // PlayRedLine by name, so renaming that method stops the line from resuming.
            Invoke("PlayRedLine", updateLeveldurTime);
        }
        else
        {
            Invoke("PlayRedLine", 0.2f);
        }
        
        return isRight;
    }

    void PauseRedLine()
    {
        if (twr != null)
        {
            twr.Pause();
        }
    }

    void PlayRedLine()
    {
        if(twr != null){
            twr.Play();
        }
    }
}
