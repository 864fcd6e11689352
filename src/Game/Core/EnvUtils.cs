/*
 * Reads key=value settings once, on first use, from Resources/Settings.txt beside the program, and
 * answers each build or channel flag from them. A flag method is true only when its key's value is
 * exactly "true"; a missing key reads as an empty string and so as false.
 */
using System;
using System.Collections.Generic;
using System.IO;

// build and channel flags, read from Resources/Settings.txt (key=value lines)
public class EnvUtils
{
    static Dictionary<string, string> s_Settings;
    public static Dictionary<string, string> Settings
    {
        get
        {
            if (s_Settings == null)
            {
                s_Settings = new Dictionary<string, string>();
                var file = Path.Combine(AppContext.BaseDirectory, "Resources", "Settings.txt");
                // The dictionary is stored before the file is read, so if reading throws, later
                // calls see an empty set of settings instead of reading the file again.
                foreach (var line in File.ReadAllLines(file))
                {
                    var eq = line.IndexOf('=');
                    // Lines with no '=', or that start with it, are skipped. Key and value are
                    // trimmed, and the value keeps any later '=', so "a = b=c" gives key "a" and
                    // value "b=c". A repeated key keeps its last value.
                    if (eq > 0)
                    {
                        s_Settings[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                    }
                }
            }
            return s_Settings;
        }
    }

    public static string GetSetting(string key)
    {
        string value;
        return Settings.TryGetValue(key, out value) ? value : "";
    }

    static bool Flag(string key)
    {
        // The match is case-sensitive, so "True" counts as false.
        return GetSetting(key) == "true";
    }

    public static bool IsUnity_Editor()
    {
        return Flag("IsUnity_Editor");
    }

    public static bool IsCustomAccout()
    {
        return Flag("IsCustomAccout");
    }

    public static bool IsDEVELOPMENT_BUILD()
    {
        return Flag("IsDEVELOPMENT_BUILD");
    }

    public static bool IsEDITOR_CDN_ABMOD()
    {
        return Flag("IsEDITOR_CDN_ABMOD");
    }

    public static bool IsHotFix()
    {
        return Flag("IsHotFix");
    }

    public static bool IsUNITY_ANDROID()
    {
        return Flag("IsUNITY_ANDROID");
    }

    public static bool IsUNITY_IOS()
    {
        return Flag("IsUNITY_IOS");
    }

    public static bool IsUNITY_IPHONE()
    {
        return Flag("IsUNITY_IPHONE");
    }

    public static bool IsUseWebGL()
    {
        return Flag("IsUseWebGL");
    }

    public static bool IsLYZX()
    {
        return Flag("IsLYZX");
    }

    public static bool IsIl2CPP_ARM64()
    {
        return Flag("IsIl2CPP_ARM64");
    }
}
