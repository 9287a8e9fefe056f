public class UConst
{
    //levelCount
    public const int Level_Count = 40;
    public const string Key_LevelStar = "star_level{0}";

    //核心声音
    public const string Sound_btn1 = "Audio_btn";
    public const string Sound_error = "Audio_error";
    public const string Sound_clock = "Audio_clock";
    public const string Sound_star = "Audio_star";
    public const string Sound_Win = "win";
    public const string Sound_Lose = "lose";
    public const string Sound_Timeup = "timeup";

    public const string TipDataImagePath = "UI/Art/AdsImage/";
    public const string HKeyGameIconPath = "UI/Art/ICON/";
    public const string EnterGameNumber = "EnterGameNumber_u";




    public const string APP_ID = "";

    //common
    public const string AdsPanel_PrefabName = "AdsPanel";
    public const string MessageBoxUI_PrefabName = "MessageBoxUI";
    public const string MessageTipUI_PrefabName = "MessageTipUI";

    //Item
    public const string Item_HKeyGameItem = "HKeyGameItem";
}
