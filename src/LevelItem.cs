/*
 * Drives one level button. UpdateItem reads the open state and star count from LevelManager into
 * the lock, decoration and star images, and a tap starts the level only if the last UpdateItem
 * found it open.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelItem : MonoBehaviour
{
    public int id;
    public GameMode gameMode;
    public LevelType levelType;
    public Text idText;
    public Image lockImage;
    public GameObject decorateObj;
    public GameObject starRoot;
    public Image[] stars;
    public Button startButton;
    bool isOpen;

    void Start()
    {
        startButton.onClick.AddListener(StartBtnPress);
    }

    void StartBtnPress()
    {
        if(isOpen)
        {
            SoundManager.Instance.PlayAudio(SoundData.btn);
            LevelManager.Instance.StartLevel(id, gameMode, levelType);
            UICtrl.Instance.levelUI.Hide();
        }
    }

    public void UpdateItem()
    {
        // Ids are zero-based, so id 0 is labelled "1".
        idText.text = (id + 1).ToString();
        isOpen = LevelManager.Instance.IsLevelOpen(id);

        starRoot.SetActive(isOpen);
        lockImage.gameObject.SetActive(!isOpen);
        if(null != decorateObj)
        {
            decorateObj.gameObject.SetActive(isOpen);
        }

        if (isOpen)
        {
            int curStarCount = LevelManager.Instance.GetLevelStar(id);
            int starLength = stars.Length;
            // The first curStarCount star images are shown and the rest hidden; with 2 stars and 3
            // images, indices 0 and 1 show and index 2 hides.
            for (int i = 0; i < starLength; i++)
            {
                if (i < curStarCount)
                {
                    stars[i].gameObject.SetActive(true);
                }
                else
                {
                    stars[i].gameObject.SetActive(false);
                }
            }
        }
    }
}
