/*
 * Reads and writes per-device settings through Unity PlayerPrefs, one static property per key,
 * with each key string the same as its property name. Bools are stored as ints: true is written as
 * 1 and false as 0, and a bool reads true only when the stored value is 1. Each getter returns its
 * own default when the key is absent. GfxPlayerPrefsData reads the same "LastAccount" key, so it
 * returns whatever PlayerPreferenceData.LastAccount last wrote.
 */
using UnityEngine;

// the player's preferences on this device, kept in PlayerPrefs
public class PlayerPreferenceData
{
    public static bool IsSdkAlreadyBind
    {
        // Any stored value other than 1, such as 2, reads as false.
        get { return PlayerPrefs.GetInt("IsSdkAlreadyBind", 0) == 1; }
        set { PlayerPrefs.SetInt("IsSdkAlreadyBind", value ? 1 : 0); }
    }

    public static bool ShowReporterOnStart
    {
        get { return PlayerPrefs.GetInt("ShowReporterOnStart", 0) == 1; }
        set { PlayerPrefs.SetInt("ShowReporterOnStart", value ? 1 : 0); }
    }

    public static int FirstRecharge
    {
        get { return PlayerPrefs.GetInt("FirstRecharge", 0); }
        set { PlayerPrefs.SetInt("FirstRecharge", value); }
    }

    public static int SystemMusic
    {
        // Defaults to 1 when the key is absent, unlike most int keys here, which default to 0.
        get { return PlayerPrefs.GetInt("SystemMusic", 1); }
        set { PlayerPrefs.SetInt("SystemMusic", value); }
    }

    public static bool ShuShuSdkFirstDeviceAdd
    {
        get { return PlayerPrefs.GetInt("ShuShuSdkFirstDeviceAdd", 0) == 1; }
        set { PlayerPrefs.SetInt("ShuShuSdkFirstDeviceAdd", value ? 1 : 0); }
    }

    public static int FirstCreateRole
    {
        get { return PlayerPrefs.GetInt("FirstCreateRole", 0); }
        set { PlayerPrefs.SetInt("FirstCreateRole", value); }
    }

    public static string LastAccount
    {
        get { return PlayerPrefs.GetString("LastAccount", ""); }
        set { PlayerPrefs.SetString("LastAccount", value); }
    }

    public static int BackToCreateRole
    {
        get { return PlayerPrefs.GetInt("BackToCreateRole", 0); }
        set { PlayerPrefs.SetInt("BackToCreateRole", value); }
    }

    public static bool IsAgreeGameAgreement
    {
        get { return PlayerPrefs.GetInt("IsAgreeGameAgreement", 0) == 1; }
        set { PlayerPrefs.SetInt("IsAgreeGameAgreement", value ? 1 : 0); }
    }

    public static int LastServer
    {
        get { return PlayerPrefs.GetInt("LastServer", 0); }
        set { PlayerPrefs.SetInt("LastServer", value); }
    }

    public static bool HaveLogin
    {
        get { return PlayerPrefs.GetInt("HaveLogin", 0) == 1; }
        set { PlayerPrefs.SetInt("HaveLogin", value ? 1 : 0); }
    }

    public static int NewRegister
    {
        get { return PlayerPrefs.GetInt("NewRegister", 0); }
        set { PlayerPrefs.SetInt("NewRegister", value); }
    }

    public static long CurGuid
    {
        get
        {
            long guid;
            // Kept as a string because PlayerPrefs has no long type. An absent or unparsable value
            // reads as 0.
            return long.TryParse(PlayerPrefs.GetString("CurGuid", ""), out guid) ? guid : 0;
        }
        set { PlayerPrefs.SetString("CurGuid", value.ToString()); }
    }

    public static string RoleName
    {
        get { return PlayerPrefs.GetString("RoleName", ""); }
        set { PlayerPrefs.SetString("RoleName", value); }
    }

    public static int LastLevel
    {
        get { return PlayerPrefs.GetInt("LastLevel", 0); }
        set { PlayerPrefs.SetInt("LastLevel", value); }
    }

    public static bool IsFirstLogin
    {
        // Defaults to true, so a device with no stored key counts as a first login until false is
        // written.
        get { return PlayerPrefs.GetInt("IsFirstLogin", 1) == 1; }
        set { PlayerPrefs.SetInt("IsFirstLogin", value ? 1 : 0); }
    }

    public static int ShownChestBubble
    {
        get { return PlayerPrefs.GetInt("ShownChestBubble", 0); }
        set { PlayerPrefs.SetInt("ShownChestBubble", value); }
    }

    public static int ShownMineBubble
    {
        get { return PlayerPrefs.GetInt("ShownMineBubble", 0); }
        set { PlayerPrefs.SetInt("ShownMineBubble", value); }
    }

    public static float BGMVolume
    {
        // A float key that reads as 1f when absent.
        get { return PlayerPrefs.GetFloat("BGMVolume", 1f); }
        set { PlayerPrefs.SetFloat("BGMVolume", value); }
    }
}

// the preferences the engine layer keeps in PlayerPrefs, under the same keys
public class GfxPlayerPrefsData
{
    public static string LastAccount
    {
        // Same key and default as PlayerPreferenceData.LastAccount, but read-only here.
        get { return PlayerPrefs.GetString("LastAccount", ""); }
    }
}
