public enum LANGUAGE
{
    LANG_CHINESE_SIMPLIFIED,
    LANG_CHINESE_TRADITIONAL,
    LANG_ENGLISH,
    LANG_JAPANESE,
    LANG_KOREAN,
    LANG_VIETNAMESE,
}

// the language the client shows: simplified Chinese, the game's own
public class LanguageMgr
{
    public static LANGUAGE mCurLang = LANGUAGE.LANG_CHINESE_SIMPLIFIED;
}
