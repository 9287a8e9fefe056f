// The level objects of the scene, one a LevelType, each built from what its fields and look-ups
// expect, and handed to LevelManager.
using UnityEngine;
using UnityEngine.UI;

public partial class GameHost
{
    void BuildLevels(RectTransform levels, LevelManager lm)
    {
        lm.levelBiggerNumber = Level<LevelBiggerNumber>(levels, LevelType.LevelBiggerNumber);
        lm.levelBiggerNumber.items = new LevelBiggerNumberItem[7];
        for (int i = 0; i < 7; i++)
        {
            Button btn;
            Text text;
            LevelBiggerNumberItem item = Item<LevelBiggerNumberItem>("Number" + (i + 1), lm.levelBiggerNumber, (i % 2) * 400 - 200, 450 - (i / 2) * 300, 300, 200, out btn, out text);
            item.btn = btn;
            item.numberText = text;
            item.errorObj = Img("Error", item.transform, 100, 50, 60, 60, Color.red).gameObject;
            lm.levelBiggerNumber.items[i] = item;
        }
    }

    static T Level<T>(Transform levels, LevelType type) where T : LevelBase
    {
        T level = Rect(type.ToString(), levels, 0, 0, 1080, 1400).gameObject.AddComponent<T>();
        level.levelType = type;
        return level;
    }

    /// <summary>
    /// A button of the level with its text and the item component on it.
    /// </summary>
    static T Item<T>(string name, Component level, float x, float y, float width, float height, out Button btn, out Text text) where T : Component
    {
        btn = Btn(name, level.transform, x, y, width, height, out text);
        return btn.gameObject.AddComponent<T>();
    }
}
