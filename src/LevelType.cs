/// <summary>
/// 关卡类型, in the order LevelManager lists them
/// </summary>
public enum LevelType
{
    LevelBiggerNumber,
    LevelBiggerNumber2,
    LevelSunShine,
    LevenHanoi,
    LevelSmallToLarge,
    LevelOddColor,
    LevelBiggerSquare,
    LevelColock,
    LevelMissColor,
    LevelTextColor,
    LevelHand,
    LevelSum,
    LevelMaxDice,
    LevelMoveArrow,
    LevelFindRepeat,
    LevelToilet,
    LevelShapeCount,
    LevelOddCode,
    LevelSum2,
    LevelOddEmoji
}
