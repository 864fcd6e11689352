/// <summary>
/// Integer ids of screens, as passed to UIManager calls such as ShowUI and CloseUI. They are spread
/// over three constant classes and the UIDefine enum, and some values have two names.
/// </summary>
public class UIInfo
{
    public const int LoginUI = 2;
    /// <summary>
    /// Login is another name for LoginUI, and both are 2.
    /// </summary>
    public const int Login = LoginUI;
    public const int MessageBox = 5;
    public const int LoadingUI = 32;
    public const int ShopMallUI = 201;
    public const int GarderStarUpTipUI = 202;
    public const int NewbieTaskBonusTipUI = 203;
    public const int GuideActionUI = 204;
    public const int NewFlyingRoleCutsceneUI = 205;
    public const int NewFastUI = 206;
    public const int FirstFightUI = 207;
    public const int TmpNewFlyCutUI = 208;
    public const int ArtifactPageUI = 209;
    public const int ObtainArtifactUI = 210;
    public const int XingYuRacingEntranceBtnPanel = 3040;
    public const int QiYuanBaoGeUI = 3050;
    public const int JianBaoGeResultUI = 3051;
    public const int ActivityPrayUI = 3052;
    public const int EquipTipsUI = 3000;
    public const int TraditionalPayTip = 864;
    public const int ConPurchaseItemPanel2003 = 2003;
    public const int ConPurchaseItemPanel2011 = 2011;
    public const int ActivityConPurchasePanel = 2012;
    public const int PayTip = 3020;
    public const int WingMainUI = 3024;
    public const int LingGangMainUI = 3025;
    public const int ShenBingMainUI = 3026;
    public const int JingPinTeHuiMaiZengSongUI = 3027;
    public const int XianShiTeMaiMaiZengSongUI = 3028;
    public const int GanEnHuiKuiMaiZengSongUI = 3029;
    public const int SelectListTipsUI = 482;
    public const int MainPlayerShowRoot = 3001;
    public const int PetEquipUI = 3002;
}

/// <summary>
/// More screen ids in the same number range as UIInfo's; check a new id against all three classes
/// and UIDefine before using it.
/// </summary>
public class UITYPE
{
    public const int UI_TYPE_COINSECNE = 3060;
    public const int UI_TYPE_COINSCENESELECT = 3061;
    public const int TEAM_LIST = 3068;
    public const int UI_TYPE_TEAM = 3069;
    public const int UI_TYPE_RANK = 3070;
}

public class EUIID
{
    public const int UI_TipBuyZuanShi = 281;
    public const int UI_TreasureActivity = 3041;
    public const int FBCommunityPanel = 3062;
    public const int FBKefuPanel = 3063;
    public const int BindSdkAccountPanel = 3064;
}

public enum UIDefine
{
    /// <summary>
    /// These members take their values from the UIInfo constants, so UIID_LOGIN is 2, UIID_LOADING
    /// is 32, and both change if those constants change.
    /// </summary>
    UIID_LOGIN = UIInfo.LoginUI,
    UIID_LOADING = UIInfo.LoadingUI,
    UIID_CHARACTER_SELECT = 90,
    UIID_MAIN = 100,
    /// <summary>
    /// Members with no value count up from UIID_MAIN: UIID_FUNCTIONGUIDE is 101 and UIID_STORYCG2
    /// is 109.
    /// </summary>
    UIID_FUNCTIONGUIDE,
    UIID_MININAVIGATION,
    UIID_TARGETNAVIGATION,
    UIID_MINI_CHAT_PANEL,
    UIID_ACHIEVEMENT_UPGRADE,
    UIID_DUNGEON_VOTE_1,
    UIID_CG_SKIP,
    UIID_FOCUS_FUNCTION,
    UIID_STORYCG2,
}
