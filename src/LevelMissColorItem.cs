/*
 * Tints child Images with a list of colors and toggles visibility, finding the images lazily on
 * first Show.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelMissColorItem : MonoBehaviour
{
    public Image[] colorImages;

    public int count;


    public void Show(List<Color> colorList)
    {
        gameObject.SetActive(true);

        InitColorImage();

        count = colorImages.Length;

        if (count != colorList.Count)
        {

            Debug.LogError("颜色和图片数量不一致");
        }

        // A count mismatch only logs an error; this fills the shorter length, e.g. 3 images and 5
        // colors sets 3.
        for (int i = 0; i < count && i < colorList.Count; i++)
        {
            colorImages[i].color = colorList[i];
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    void InitColorImage()
    {
        if (colorImages == null || colorImages.Length < 1)
        {
            // The true argument includes inactive children; the array is kept for later calls.
            colorImages = this.GetComponentsInChildren<Image>(true);
        }
    }
}
