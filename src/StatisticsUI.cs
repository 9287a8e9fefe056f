using UnityEngine;
using UnityEngine.UI;

public class StatisticsUI : MonoBehaviour
{
    public GameObject uiRoot;
    private StatisticsItem[] items;
    public StatisticsScoreItem[] scoreItems;

    public Button backBtn;


    public Image selectImage;
    public Text hightScoreText;

    void Start()
    {
        backBtn.onClick.AddListener(() =>
        {
            Singleton<SoundManager>.Instance.PlayAudio(UConst.Sound_btn1, false);
            Hide();

        });
        scoreItems = GetComponentsInChildren<StatisticsScoreItem>(true);
        items = GetComponentsInChildren<StatisticsItem>(true);
    }

    public void SelectItem(GameMode _gm, LevelType _lt)
    {
        int hightScore = Singleton<LevelManager>.Instance.GetHightScore(_lt, _gm);
        hightScoreText.text = string.Format("HightScore:{0}", Singleton<LevelManager>.Instance.GetHightScore(_lt, _gm));
        LevelScore ls = Singleton<LevelManager>.Instance.GetLevelScore(_lt, _gm);
        int scoreLength = scoreItems.Length;
        for (int i = 0; i < scoreLength; i++)
        {
            scoreItems[i].Init(true, 0, 0, 0, 0, 0);
        }

        if (null != ls && ls.levelScoreDataSocre.Count > 0)
        {
            scoreLength = ls.levelScoreDataSocre.Count;
            for (int i = 0; i < scoreLength; i++)
            {
                if (i < scoreItems.Length)
                {
                    scoreItems[i].Init(false, ls.levelScoreDataSocre[i].score, ls.levelScoreDataSocre[i].year, ls.levelScoreDataSocre[i].month, ls.levelScoreDataSocre[i].day, hightScore > 0 ? 1f * ls.levelScoreDataSocre[i].score / (1f * hightScore) : 0f);
                }
            }
        }
    }

    public void Show()
    {
        uiRoot.SetActive(true);
        items[0].Select();
    }
    public void Hide()
    {
        uiRoot.SetActive(false);
    }
}
