/*
 * Gathers static client helpers: string splitting and measuring, colour and quality lookups, time
 * and large-number text, file and folder chores, scene-id tests, equipment star and activity
 * avatar effects on character models, ground height sampling, payment dispatch, and flags read
 * from EnvUtils by reflection. Most methods are independent lookups over DataInstance tables and
 * GameManager state. InitCommonStr must run before the time and number formatters, because it
 * fills the unit strings they append or format into. m_prop is one property block reused by
 * ResetMaterial and OnLoadEquipStarEffect. Star effects flow from AnalyzeEquipStarEffect through
 * AddEquipStarEffect to the asynchronous OnLoadEquipStarEffect, which attaches and tints.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Games.GlobeDefine;
using Games.LogicObj;
using Shark;
using Shark.Loader;
using UnityEngine;
using UnityEngine.AI;
using Time = UnityEngine.Time;

public class Utils
{
    /// <summary>
    /// Device-model fragments read from client config row 10001 on the first IsExternScreenNotLimit
    /// call. They are kept for the rest of the session, so later changes to that row are not seen.
    /// </summary>
    private static List<string> externScreenNotLimit;

    /// <summary>
    /// Earliest Time.time at which Pay accepts another direct payment. Pay moves it two seconds
    /// ahead each time it accepts one.
    /// </summary>
    private static float nextPayTime;

    public static string Ji;

    /// <summary>
    /// These strings stay null until InitCommonStr loads them from StrDictionary. Hour2, Minute and
    /// Second are appended as suffixes by the time formatters.
    /// </summary>
    public static string Day;

    public static string Hour;

    public static string Hour2;

    public static string Minute;

    public static string Minute2;

    public static string Second;

    /// <summary>
    /// YiYi, WanYi, Yi and Wan are string.Format patterns whose {0} receives the scaled number. The
    /// Chinese formatters use them from 10^16, 10^12, 10^8 and 10^4.
    /// </summary>
    public static string YiYi;

    public static string WanYi;

    public static string Yi;

    public static string Wan;

    public static string QianWan;

    /// <summary>
    /// Qian, BaiWan and ShiYi are the English formatters' patterns for values from 10^3, 10^6 and
    /// 10^9. WanYi serves both languages at 10^12.
    /// </summary>
    public static string Qian;

    public static string BaiWan;

    public static string ShiYi;

    /// <summary>
    /// The Unix epoch, with Kind Unspecified; GetAnsiDateTime adds second counts to its Ticks.
    /// </summary>
    private static DateTime m_startTime = new DateTime(1970, 1, 1);

    /// <summary>
    /// A single block is shared by both tinting methods. Each use first overwrites it with
    /// GetPropertyBlock from the current renderer, so values set for the previous renderer do not
    /// carry over to the next.
    /// </summary>
    private static MaterialPropertyBlock m_prop = new MaterialPropertyBlock();

    /// <summary>
    /// Splits str on regix into an array sized by nTypeList, one slot per expected column. An empty
    /// field becomes "--" unless that column's type name is "string" (compared case-insensitively),
    /// in which case it stays empty. Example: "a,,3" with types string,int,int gives "a", "--",
    /// "3". Null or empty str returns null, and slots after the last field stay null.
    /// </summary>
    public static string[] MySplit(string str, string[] nTypeList, string regix)
    {
        if (string.IsNullOrEmpty(str))
        {
            return null;
        }
        string[] array = new string[nTypeList.Length];
        int num = 0;
        int i = 0;
        int num2;
        // The loop runs while i <= str.Length, so a separator at the very end still yields a final
        // empty field. For "a," with types string,int, i reaches 2 == Length, no separator is
        // found, and the second column gets "--".
        while (i <= str.Length)
        {
            num2 = str.IndexOf(regix, i);
            if (num2 < 0)
            {
                string text = str.Substring(i);
                if (string.IsNullOrEmpty(text))
                {
                    if (nTypeList[num].ToLower() != "string")
                    {
                        array[num++] = "--";
                    }
                    else
                    {
                        array[num++] = text;
                    }
                }
                else
                {
                    array[num++] = text;
                }
                break;
            }
            // Two separators in a row, or one at the start, give a zero-length field. It follows
            // the same "--"/empty rule as a trailing empty field.
            if (i == num2)
            {
                if (nTypeList[num].ToLower() != "string")
                {
                    array[num++] = "--";
                }
                else
                {
                    array[num++] = string.Empty;
                }
            }
            else
            {
                array[num++] = str.Substring(i, num2 - i);
            }
            i = num2 + 1;
        }
        return array;
    }

    /// <summary>
    /// Clones resObject and places the clone under parentObject with zero local position and unit
    /// local scale; resObject is not moved. Rotation is not reset, so the clone keeps the world
    /// rotation it had when cloned. If either object is missing, nothing is cloned and null is
    /// returned.
    /// </summary>
    public static GameObject BindObjToParent(GameObject resObject, GameObject parentObject, string name = null)
    {
        if (null == resObject || null == parentObject)
        {
            return null;
        }
        GameObject gameObject = UnityEngine.Object.Instantiate(resObject);
        Transform transform = gameObject.transform;
        transform.parent = parentObject.transform;
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.one;
        if (name != null)
        {
            gameObject.name = name;
        }
        return gameObject;
    }

    /// <summary>
    /// Parses a six-digit hex colour, optionally written as "[RRGGBB]", into an opaque Color. With
    /// nQuailtyColor the string argument is replaced by GetItemNameColor(nQuailtyNum). Null gives
    /// white and any other length gives black. Example: "FF8000" is 0xFF8000, which is red 255,
    /// green 128, blue 0, returned as (1, 0.502, 0).
    /// </summary>
    public static Color GetColorByString(string strColor = null, bool nQuailtyColor = false, int nQuailtyNum = 1)
    {
        if (nQuailtyColor)
        {
            strColor = Utils.GetItemNameColor(nQuailtyNum);
        }
        if (strColor == null)
        {
            return Color.white;
        }
        // Only the exact eight-character bracketed form is unwrapped: "[FF8000]" becomes "FF8000".
        // Strings with spaces or an extra alpha pair fall through to the length check and return
        // black.
        if (strColor.Length == 8 && strColor.IndexOf("[") == 0 && strColor.IndexOf("]") == 7)
        {
            strColor = strColor.Substring(1, 6);
        }
        if (strColor.Length == 6)
        {
            // Convert.ToInt64 in base 16 throws FormatException for characters outside 0-9 and
            // a-f/A-F, so a six-character non-hex string raises instead of returning black.
            long num = Convert.ToInt64(strColor, 16);
            long num2 = (num & 0xFF0000) >> 16;
            long num3 = (num & 0xFF00) >> 8;
            long num4 = num & 0xFF;
            return new Color((float)num2 * 1f / 255f, (float)num3 * 1f / 255f, (float)num4 * 1f / 255f);
        }
        return Color.black;
    }

    /// <summary>
    /// Maps item quality 0 to 9 to an unbracketed six-digit hex string in the form GetColorByString
    /// accepts. Qualities 7, 8 and 9 share one value, and any other quality falls back to the
    /// quality-0 string.
    /// </summary>
    public static string GetItemNameColor(int nQuality)
    {
        string result = "FFFFFF";
        switch (nQuality)
        {
            case 0:
                result = "FFFFFF";
                break;
            case 1:
                result = "34BA45";
                break;
            case 2:
                result = "2386c6";
                break;
            case 3:
                result = "7d5ac4";
                break;
            case 4:
                result = "e9852e";
                break;
            case 5:
                result = "cc3030";
                break;
            case 6:
                result = "dcb31e";
                break;
            case 7:
                result = "ee5c9d";
                break;
            case 8:
            case 9:
                result = "ee5c9d";
                break;
        }
        return result;
    }

    /// <summary>
    /// Uses the same quality scale as GetItemNameColor but returns bracketed "[RRGGBB]" strings,
    /// and the values for qualities 2 and 3 differ from the item ones. An unlisted quality returns
    /// the initial value, which is not the quality-0 string.
    /// </summary>
    public static string GetFellowNameColor(int nQuality)
    {
        string result = "[FBFFFF]";
        switch (nQuality)
        {
            case 0:
                result = "[FFFFFF]";
                break;
            case 1:
                result = "[34BA45]";
                break;
            case 2:
                result = "[32afff]";
                break;
            case 3:
                result = "[af87ff]";
                break;
            case 4:
                result = "[e9852e]";
                break;
            case 5:
                result = "[cc3030]";
                break;
            case 6:
                result = "[dcb31e]";
                break;
            case 7:
                result = "[ee5c9d]";
                break;
            case 8:
            case 9:
                result = "[ee5c9d]";
                break;
        }
        return result;
    }

    /// <summary>
    /// True only when "[em=" occurs and a "]" appears somewhere after its first occurrence. Text
    /// such as "]x[em=1" fails, because its only "]" comes before the tag. A null text throws.
    /// </summary>
    public static bool IsContainEmotion(string text)
    {
        return text.Contains("[em=") && text.Substring(text.IndexOf("[em=")).Contains("]");
    }

    /// <summary>
    /// Checks only that "&lt;a&gt;" and "&lt;/a&gt;" both appear somewhere, in any order.
    /// </summary>
    public static bool IsContainChatLink(string text)
    {
        return text.Contains("<a>") && text.Contains("</a>");
    }

    /// <summary>
    /// Counts display width: each UTF-16 code unit below 128 counts 1 and any other counts 2. "abc"
    /// plus one CJK character gives 3 + 2 = 5. A character outside the BMP is two code units and
    /// counts 4.
    /// </summary>
    public static int GetStrCharNum(string text)
    {
        int num = 0;
        for (int i = 0; i < text.Length; i++)
        {
            if (text[i] < 128)
            {
                num++;
            }
            else
            {
                num += 2;
            }
        }
        return num;
    }

    /// <summary>
    /// Converts the width to two-unit cells, rounded up: width 5 gives ceil(2.5) = 3, so a lone
    /// ASCII character still counts as one.
    /// </summary>
    public static int GetStrTextNum(string text)
    {
        return Mathf.CeilToInt(Utils.GetStrCharNum(text) / 2f);
    }

    /// <summary>
    /// Cuts text to at most 2*num width units as GetStrCharNum measures them, keeping whole
    /// characters. Example: "ab" + CJK + "c" with num 2 has a budget of 4. Widths run 1, 2, 4, so
    /// the cut lands after the CJK character and "c" is dropped. Text that fits is returned
    /// unchanged.
    /// </summary>
    public static string GetStrTextWithNum(string text, int num)
    {
        int num2 = 0;
        for (int i = 0; i < text.Length; i++)
        {
            if (text[i] < 128)
            {
                num2++;
            }
            else
            {
                num2 += 2;
            }
            if (num2 == 2 * num)
            {
                if (text[i] < 128)
                {
                    text = text.Substring(0, i + 1);
                    break;
                }
                text = text.Substring(0, i + 1);
                break;
            }
            else if (num2 > 2 * num)
            {
                // A two-unit character that would overshoot the budget is left out by cutting
                // before index i. The new text has length i, so the loop ends on the next check
                // without a break. Example: "a" + two CJK characters with num 1 gives widths 1
                // then 3, returning "a".
                text = text.Substring(0, i);
            }
        }
        return text;
    }

    /// <summary>
    /// Writes timeDiff seconds to the label as hours:minutes:seconds, each padded to two digits.
    /// Zero or negative shows "00:00:00", and a null label is ignored. Hours do not wrap at 24:
    /// 3725 shows "01:02:05" and 90000 shows "25:00:00".
    /// </summary>
    public static void SetTimeDiffToLabel(UILabel label, int timeDiff)
    {
        if (label == null)
        {
            return;
        }
        if (timeDiff <= 0)
        {
            label.text = "00:00:00";
            return;
        }
        label.text = string.Format("{0,2:D2}:{1,2:D2}:{2,2:D2}", new object[]
        {
            timeDiff / 3600,
            timeDiff % 3600 / 60,
            timeDiff % 60
        });
    }

    /// <summary>
    /// Returns the same text as SetTimeDiffToLabel. Hours can pass two digits, so 360000 seconds
    /// gives "100:00:00".
    /// </summary>
    public static string GetTimeDiffFormatString(int timeDiff)
    {
        if (timeDiff <= 0)
        {
            return "00:00:00";
        }
        return string.Format("{0,2:D2}:{1,2:D2}:{2,2:D2}", new object[]
        {
            timeDiff / 3600,
            timeDiff % 3600 / 60,
            timeDiff % 60
        });
    }

    /// <summary>
    /// Uses the same arithmetic on a long, for second counts beyond int range.
    /// </summary>
    public static string GetTimeDiffFormatString(long timeDiff)
    {
        if (timeDiff <= 0L)
        {
            return "00:00:00";
        }
        return string.Format("{0,2:D2}:{1,2:D2}:{2,2:D2}", new object[]
        {
            timeDiff / 3600L,
            timeDiff % 3600L / 60L,
            timeDiff % 60L
        });
    }

    /// <summary>
    /// Destroys every child of grid at once with DestroyImmediate. It walks from the last index
    /// down, so removing a child never shifts the indices still to visit. A null grid is ignored.
    /// </summary>
    public static void CleanGrid(GameObject grid)
    {
        if (null == grid)
        {
            return;
        }
        Transform transform = grid.transform;
        for (int i = transform.childCount - 1; i >= 0; i--)
        {
            UnityEngine.Object.DestroyImmediate(transform.GetChild(i).gameObject);
        }
        transform.DetachChildren();
    }

    /// <summary>
    /// Converts a server direction in radians to a client yaw: degrees = 90 - rad * 180 / pi. Rad 0
    /// gives yaw 90 and rad pi/2 gives yaw 0, so the two conventions are a quarter turn apart and
    /// run in opposite senses.
    /// </summary>
    public static Quaternion DirServerToClient(float rad)
    {
        return Quaternion.Euler(0f, 90f - rad * 180f / 3.14159274f, 0f);
    }

    /// <summary>
    /// Inverts DirServerToClient as pi/2 minus the yaw in radians. eulerAngles.y lies in [0, 360),
    /// so the result lies in (-3pi/2, pi/2]: yaw 90 returns 0 and yaw 270 returns -pi. Pass the
    /// result through NormaliseDirection when a [0, 2pi] value is needed.
    /// </summary>
    public static float DirClientToServer(Quaternion rotate)
    {
        return 1.57079637f - rotate.eulerAngles.y * 3.14159274f / 180f;
    }

    /// <summary>
    /// Wraps an angle in radians into [0, 2pi] by whole turns, then clamps for float rounding. 7.0
    /// loses one turn and gives about 0.717, and -1.0 gains one turn and gives about 5.283. Exactly
    /// 2pi gives 0, but exactly -2pi gains two turns and is clamped to 2pi, so the upper bound
    /// itself can be returned.
    /// </summary>
    public static float NormaliseDirection(float fDirection)
    {
        float num = 6.28318548f;
        float num2 = fDirection;
        if (num2 >= num)
        {
            num2 -= (int)(fDirection / num) * num;
            num2 = ((num2 > 0f) ? num2 : 0f);
            num2 = ((num2 >= num) ? num : num2);
        }
        else if (num2 < 0f)
        {
            // Negative input gains one turn more than the truncated quotient. The cast rounds
            // toward zero, so without the extra turn -1.0 would get zero turns and stay negative.
            num2 += ((int)(-fDirection / num) + 1) * num;
            num2 = ((num2 > 0f) ? num2 : 0f);
            num2 = ((num2 >= num) ? num : num2);
        }
        return num2;
    }

    /// <summary>
    /// On iOS players this returns dataPath + "/Raw"; every other platform, Android included, gets
    /// Unity's streamingAssetsPath.
    /// </summary>
    public static string GetStreamingAssetPath()
    {
        string result = string.Empty;
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            result = Application.dataPath + "/Raw";
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            result = Application.streamingAssetsPath;
        }
        else
        {
            result = Application.streamingAssetsPath;
        }
        return result;
    }

    /// <summary>
    /// Creates the directory chain for targetPath after turning backslashes into slashes. If the
    /// last '.' comes after the last '/', the tail is treated as a file name and cut off, so
    /// "a/b/c.txt" ensures "a/b/". "a/b.c/d" keeps its full path, because its dot comes before the
    /// last slash.
    /// </summary>
    public static void CheckTargetPath(string targetPath)
    {
        targetPath = targetPath.Replace('\\', '/');
        int num = targetPath.LastIndexOf('.');
        int num2 = targetPath.LastIndexOf('/');
        if (num > 0 && num2 < num)
        {
            targetPath = targetPath.Substring(0, num2 + 1);
        }
        if (Directory.Exists(targetPath))
        {
            return;
        }
        var array = targetPath.Split(new char[]
        {
            '/'
        });
        string text = string.Empty;
        int num3 = array.Length;
        // Prefixes build up with a trailing "/", so "a/b" creates "a/" and then "a/b/". A path
        // that starts with "/" has an empty first segment, so the first prefix is the root "/".
        for (int i = 0; i < num3; i++)
        {
            text = text + array[i] + "/";
            if (!Directory.Exists(text))
            {
                Directory.CreateDirectory(text);
            }
        }
    }

    /// <summary>
    /// Replaces every existing onClick handler with this one callback, so registering twice never
    /// stacks duplicates. uIButton must not be null.
    /// </summary>
    internal static void RegistButtonOnClickEnvent(UIButton uIButton, EventDelegate.Callback callback)
    {
        uIButton.onClick.Clear();
        uIButton.onClick.Add(new EventDelegate(callback));
    }

    /// <summary>
    /// Removes a directory tree bottom-up: its files first, then each subdirectory by recursion,
    /// then the directory itself. Directory.Delete without the recursive flag fails on a non-empty
    /// folder. A missing path returns quietly, and IO errors during deletion reach the caller.
    /// </summary>
    public static void DeleteFolder(string path)
    {
        if (!Directory.Exists(path))
        {
            return;
        }
        LogModule.DebugLog("del folder" + path);
        foreach (string fileName in Directory.GetFiles(path))
        {
            File.Delete(fileName);
        }
        foreach (string path2 in Directory.GetDirectories(path))
        {
            Utils.DeleteFolder(path2);
        }
        Directory.Delete(path);
    }

    /// <summary>
    /// Deletes only the files directly inside path; subdirectories and their contents are kept.
    /// </summary>
    public static void DltAllFiles(string path)
    {
        if (!Directory.Exists(path))
        {
            return;
        }
        foreach (string path2 in Directory.GetFiles(path))
        {
            File.Delete(path2);
        }
    }

    /// <summary>
    /// Copies the files directly inside srcPath into distPath, overwriting same-named files;
    /// subdirectories are not copied. The "/" appended before CheckTargetPath puts the last slash
    /// after any dot in distPath. A folder named like "v1.2" is then not taken for a file name, and
    /// distPath itself gets created.
    /// </summary>
    public static void CopyPathFile(string srcPath, string distPath)
    {
        if (!Directory.Exists(srcPath))
        {
            return;
        }
        Utils.CheckTargetPath(distPath + "/");
        foreach (string text in Directory.GetFiles(srcPath))
        {
            File.Copy(text, distPath + "/" + Path.GetFileName(text), true);
        }
    }

    /// <summary>
    /// Returns the file's MD5 as 32 uppercase hex digits: BitConverter yields "AB-CD-..." and the
    /// dashes are stripped. On any error (missing file, denied access) it logs and returns an empty
    /// string, so callers must treat "" as failure. FileShare.ReadWrite lets it read a file that
    /// another handle still has open for writing.
    /// </summary>
    public static string GetMD5Hash(string pathName)
    {
        string result = string.Empty;
        using System.Security.Cryptography.MD5CryptoServiceProvider mD5CryptoServiceProvider = new System.Security.Cryptography.MD5CryptoServiceProvider();
        try
        {
            using FileStream fileStream = new FileStream(pathName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            byte[] array = mD5CryptoServiceProvider.ComputeHash(fileStream);
            fileStream.Close();
            result = BitConverter.ToString(array).Replace("-", string.Empty);
        }
        catch (Exception ex)
        {
            LogModule.ErrorLog("read md5 file error :" + pathName + " e: " + ex.ToString(), new object[0]);
        }
        return result;
    }

    /// <summary>
    /// Plays background music for nSoundID with the sound row's fade times, but only when the
    /// system music preference equals 1. The scene-sound event fires with true whenever the sound
    /// manager and the row exist, even with music off. An unknown id returns without firing.
    /// </summary>
    public static void PlaySceneMusic(int nSoundID)
    {
        if (GameManager.gameManager.SoundManager == null)
        {
            return;
        }
        Tab_Sounds dataById = DataInstance<Tab_Sounds>.Instance.GetDataById(nSoundID);
        if (dataById == null)
        {
            return;
        }
        if (PlayerPreferenceData.SystemMusic == 1)
        {
            GameManager.gameManager.SoundManager.PlayBGMusic(nSoundID, dataById.FadeOutTime, dataById.FadeInTime);
        }
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_SceneSoundControl, true, null);
    }

    /// <summary>
    /// Stops background music with zero fade if BGM is enabled. It then fires the scene-sound event
    /// with false, skipping both steps only when the sound manager is missing.
    /// </summary>
    public static void StopSceneMusic()
    {
        if (GameManager.gameManager.SoundManager == null)
        {
            return;
        }
        if (GameManager.gameManager.SoundManager.EnableBGM)
        {
            GameManager.gameManager.SoundManager.StopBGM(0f);
        }
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_SceneSoundControl, false, null);
    }

    /// <summary>
    /// Reads len decimal digits of src starting at position start, where the units digit is
    /// position 0, and returns them as a number. Example: src 123456, start 1, len 3 takes digits
    /// 5, 4 and 3, giving 5 + 40 + 300 = 345. A start outside 0 to 9 or a len below 1 gives -1.
    /// </summary>
    public static int GetIntNumber(int src, int start, int len)
    {
        if (start < 0 || start > 9)
        {
            return -1;
        }
        if (len < 1)
        {
            return -1;
        }
        int num = 0;
        for (int i = 0; i < len; i++)
        {
            // Each pass isolates one digit by dividing by 10^(start+i) and taking % 10, then
            // places it at 10^i in the result.
            num += (src / (int)Mathf.Pow(10f, (float)(start + i)) % 10) * (int)Mathf.Pow(10f, (float)i);
        }
        return num;
    }

    /// <summary>
    /// Overwrites len decimal digits of src from position start with val, mirroring GetIntNumber.
    /// Example: src 123456, start 1, len 2, val 78 becomes 123786. It returns false and leaves src
    /// unchanged when start is outside 0 to 9, len is below 1, or val has more than len digits (78
    /// with len 1).
    /// </summary>
    public static bool SetIntNumber(ref int src, int start, int len, int val)
    {
        if (start < 0 || start > 9)
        {
            return false;
        }
        if (len < 1)
        {
            return false;
        }
        if ((float)val >= Mathf.Pow(10f, (float)len))
        {
            return false;
        }
        // Each pass subtracts the old digit at 10^(start+i) and adds digit i of val in its place.
        // In the example the first pass turns 123456 into 123486 and the second into 123786.
        for (int i = 0; i < len; i++)
        {
            src -= src / (int)Mathf.Pow(10f, (float)(start + i)) % 10 * (int)Mathf.Pow(10f, (float)(start + i));
            src += val / (int)Mathf.Pow(10f, (float)i) % 10 * (int)Mathf.Pow(10f, (float)(start + i));
        }
        return true;
    }

    /// <summary>
    /// Reads a whole file and parses it as an int. It returns false with retInt 0 when the file is
    /// missing, when parsing fails (int.TryParse sets 0), or when IO throws; the last two cases are
    /// logged. The default integer style allows surrounding whitespace, so a value saved by
    /// WriteStringToFile, which adds a line break, parses back.
    /// </summary>
    public static bool GetFileInt(string path, out int retInt)
    {
        bool result;
        try
        {
            if (!File.Exists(path))
            {
                retInt = 0;
                result = false;
            }
            else
            {
                using FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                StreamReader streamReader = new StreamReader(fileStream);
                string s = streamReader.ReadToEnd();
                streamReader.Close();
                fileStream.Close();
                if (!int.TryParse(s, out retInt))
                {
                    LogModule.ErrorLog("parse int error path:" + path, new object[0]);
                    result = false;
                }
                else
                {
                    result = true;
                }
            }
        }
        catch (Exception ex)
        {
            LogModule.ErrorLog(ex.ToString(), new object[0]);
            retInt = 0;
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Returns the entire file text, or an empty string when the file does not exist or reading
    /// fails. Errors are swallowed without logging, so "" does not tell an empty file from a
    /// failure.
    /// </summary>
    public static string GetFileString(string path)
    {
        string result = string.Empty;
        try
        {
            if (File.Exists(path))
            {
                using FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                StreamReader streamReader = new StreamReader(fileStream);
                result = streamReader.ReadToEnd();
                streamReader.Close();
                fileStream.Close();
            }
        }
        catch (Exception)
        {
        }
        return result;
    }

    /// <summary>
    /// Creates or truncates the file at path and writes text followed by a line terminator. If the
    /// directory is missing or the write fails, it logs and returns false; CheckTargetPath can
    /// create the directory beforehand.
    /// </summary>
    public static bool WriteStringToFile(string path, string text)
    {
        bool result;
        try
        {
            using FileStream fileStream = new FileStream(path, FileMode.Create);
            StreamWriter streamWriter = new StreamWriter(fileStream);
            streamWriter.WriteLine(text);
            streamWriter.Close();
            fileStream.Close();
            result = true;
        }
        catch (Exception ex)
        {
            LogModule.ErrorLog(ex.ToString(), new object[0]);
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Turns seconds since the Unix epoch into local time. Seconds are widened to long before
    /// scaling to 100-ns ticks, so the multiplication cannot overflow. The Kind is Unspecified,
    /// which ToLocalTime treats as UTC: 3600 becomes one hour after the epoch in UTC, shifted by
    /// the local offset.
    /// </summary>
    public static DateTime GetAnsiDateTime(int seconds)
    {
        DateTime result = new DateTime((long)seconds * 10000000L + Utils.m_startTime.Ticks, DateTimeKind.Unspecified);
        result = result.ToLocalTime();
        return result;
    }

    /// <summary>
    /// Returns the head sprite name for the four listed MenPai values and null for any other.
    /// </summary>
    public static string GetHeadNameByMenPai(CharacterDefine.MenPai MenPai)
    {
        string result = null;
        switch (MenPai)
        {
            case CharacterDefine.MenPai.FEIYUN:
                result = "head-feiyun";
                break;
            case CharacterDefine.MenPai.SHENFENG:
                result = "head-shenfeng";
                break;
            case CharacterDefine.MenPai.DUANQING:
                result = "head-duanqing";
                break;
            case CharacterDefine.MenPai.MENGWU:
                result = "head-mengwu";
                break;
        }
        return result;
    }

    public static DateTime GetServerDateTime()
    {
        return Utils.GetAnsiDateTime(0);
    }

    /// <summary>
    /// Maps a currency type to its icon sprite name; unlisted types, MONEYTYPE_Money among them,
    /// give "". Several types share one sprite: PvpMoney and ARENA, VITALITY and PetPoint,
    /// JiLingWuHunLevelUpPoint and XianYuZhiYi1, JiLingWuHunNingHunPoint and XianYuZhiYi2. An icon
    /// name therefore cannot be traced back to a single type.
    /// </summary>
    public static string GetMoneyIcon(MONEYTYPE type)
    {
        string result = "";
        switch (type)
        {
            case MONEYTYPE.MONEYTYPE_BindMoney:
                result = "gold_new_002";
                break;
            case MONEYTYPE.MONEYTYPE_YUANBAO:
                result = "gold_new_003";
                break;
            case MONEYTYPE.MONEYTYPE_SENSE:
                result = "gold_005";
                break;
            case MONEYTYPE.MONEYTYPE_PvpMoney:
                result = "gold_008";
                break;
            case MONEYTYPE.MONEYTYPE_VITALITY:
                result = "gold_010";
                break;
            case MONEYTYPE.MONEYTYPE_ARENA:
                result = "gold_008";
                break;
            case MONEYTYPE.MONEYTYPE_TeamMoney:
                result = "gold_009";
                break;
            case MONEYTYPE.MONEYTYPE_CardScore:
                result = "gold_012";
                break;
            case MONEYTYPE.MONEYTYPE_PetPoint:
                result = "gold_010";
                break;
            case MONEYTYPE.MONEYTYPE_CHIVALROUS:
                result = "gold_013";
                break;
            case MONEYTYPE.MONEYTYPE_GuildMoney:
                result = "gold_007";
                break;
            case MONEYTYPE.MONEYTYPE_BindYuanBao:
                result = "gold_new_001";
                break;
            case MONEYTYPE.MONEYTYPE_RuneSpar:
                result = "gold_017";
                break;
            case MONEYTYPE.MONEYTYPE_RuneExp:
                result = "gold_016";
                break;
            case MONEYTYPE.MONEYTYPE_JuHunExp:
                result = "gold_019";
                break;
            case MONEYTYPE.MONEYTYPE_JuHunStone:
                result = "gold_020";
                break;
            case MONEYTYPE.MONEYTYPE_JuHunSpar:
                result = "gold_021";
                break;
            case MONEYTYPE.MONEYTYPE_WorldCupPoint:
                result = "gold_023";
                break;
            case MONEYTYPE.MONEYTYPE_LingGongPoint:
                result = "gold_028";
                break;
            case MONEYTYPE.MONEYTYPE_LingYuPoint:
                result = "gold_029";
                break;
            case MONEYTYPE.MONEYTYPE_LingBaoPurple:
                result = "gold_030";
                break;
            case MONEYTYPE.MONEYTYPE_LingBaoOrange:
                result = "gold_031";
                break;
            case MONEYTYPE.MONEYTYPE_LingBaoRed:
                result = "gold_032";
                break;
            case MONEYTYPE.MONEYTYPE_LingBaoGold:
                result = "gold_033";
                break;
            case MONEYTYPE.MONEYTYPE_CangLingJingShi:
                result = "gold_034";
                break;
            case MONEYTYPE.MONEYTYPE_JieYuanPoint:
                result = "gold_044";
                break;
            case MONEYTYPE.MONEYTYPE_TeZhiPoint:
                result = "gold_035";
                break;
            case MONEYTYPE.MONEYTYPE_ZhuanJingPoint:
                result = "gold_036";
                break;
            case MONEYTYPE.MONEYTYPE_GongChengPoing:
                result = "gold_037";
                break;
            case MONEYTYPE.MONEYTYPE_ChiJiPoint:
                result = "gold_038";
                break;
            case MONEYTYPE.MONEYTYPE_CopySceneScore:
                result = "HunJing";
                break;
            case MONEYTYPE.MONEYTYPE_YiLuoZhanJingPoint:
                result = "gold_043";
                break;
            case MONEYTYPE.MONEYTYPE_ShiLiShop:
                result = "gold_041";
                break;
            case MONEYTYPE.MONEYTYPE_HomeShop:
                result = "gold_042";
                break;
            case MONEYTYPE.MONEYTYPE_ZhanJiaMoney:
                result = "gold_048";
                break;
            case MONEYTYPE.MONEYTYPE_ZhanJiaMakeIntegral:
                result = "gold_045";
                break;
            case MONEYTYPE.MONEYTYPE_ZhanJiaPracticeIntegral:
                result = "gold_046";
                break;
            case MONEYTYPE.MONEYTYPE_WarPetExp:
                result = "gold_047";
                break;
            case MONEYTYPE.MONEYTYPE_Battlefield:
                result = "gold_055";
                break;
            case MONEYTYPE.MONEYTYPE_SoulPowerGold:
                result = "gold_049";
                break;
            case MONEYTYPE.MONEYTYPE_SoulPowerWood:
                result = "gold_050";
                break;
            case MONEYTYPE.MONEYTYPE_SoulPowerWater:
                result = "gold_051";
                break;
            case MONEYTYPE.MONEYTYPE_SoulPowerFire:
                result = "gold_052";
                break;
            case MONEYTYPE.MONEYTYPE_SoulPowerSoil:
                result = "gold_053";
                break;
            case MONEYTYPE.MONEYTYPE_JiLingWuHunLevelUpPoint:
                result = "gold_056";
                break;
            case MONEYTYPE.MONEYTYPE_JiLingWuHunNingHunPoint:
                result = "gold_057";
                break;
            case MONEYTYPE.MONEYTYPE_XianYuZhiYi1:
                result = "gold_056";
                break;
            case MONEYTYPE.MONEYTYPE_XianYuZhiYi2:
                result = "gold_057";
                break;
            case MONEYTYPE.MONEYTYPE_XianYuZhiYi3:
                result = "gold_058";
                break;
            case MONEYTYPE.MONEYTYPE_XianYuZhiYi4:
                result = "gold_059";
                break;
            case MONEYTYPE.MONEYTYPE_JiLingQiLingWuQi:
                result = "gold_060";
                break;
            case MONEYTYPE.MONEYTYPE_JiLingQiLingFangJu:
                result = "gold_061";
                break;
            case MONEYTYPE.MONEYTYPE_JiLingQiLingShouShi:
                result = "gold_062";
                break;
            case MONEYTYPE.MONEYTYPE_JiLingDestiny:
                result = "gold_063";
                break;
            case MONEYTYPE.MONEYTYPE_ShenKu:
                result = "gold_064";
                break;
            case MONEYTYPE.MONEYTYPE_JiLingWuHunNewPoint:
                result = "gold_065";
                break;
            case MONEYTYPE.MONEYTYPE_ShenYuMoney:
                result = "gold_066";
                break;
            case MONEYTYPE.MONEYTYPE_OldGodItemPoint:
                result = "gold_069";
                break;
            case MONEYTYPE.MONEYTYPE_OldGodDiamondPoint:
                result = "gold_070";
                break;
            case MONEYTYPE.MONEYTYPE_TianYuMoney:
                result = "gold_080";
                break;
            case MONEYTYPE.MONEYTYPE_PrayPoint:
                result = "gold_071";
                break;
            case MONEYTYPE.MONEYTYPE_MoYuPoint:
                result = "gold_084";
                break;
        }
        return result;
    }

    /// <summary>
    /// Returns the localised currency name from StrDictionary, or "" for unlisted types. Coverage
    /// differs from GetMoneyIcon. MONEYTYPE_Money has a name here but no icon. TianYuMoney,
    /// LingGongPoint, LingYuPoint, the XianYuZhiYi types and the two JiLingWuHun level and ninghun
    /// points have icons but no name.
    /// </summary>
    public static string GetMoneyName(MONEYTYPE type)
    {
        string result = "";
        switch (type)
        {
            case MONEYTYPE.MONEYTYPE_Money:
                result = StrDictionary.GetClientDictionaryString(11306);
                break;
            case MONEYTYPE.MONEYTYPE_BindMoney:
                result = StrDictionary.GetClientDictionaryString(11305);
                break;
            case MONEYTYPE.MONEYTYPE_YUANBAO:
                result = StrDictionary.GetClientDictionaryString(11307);
                break;
            case MONEYTYPE.MONEYTYPE_SENSE:
                result = StrDictionary.GetClientDictionaryString(11308);
                break;
            case MONEYTYPE.MONEYTYPE_VITALITY:
                result = StrDictionary.GetClientDictionaryString(11310);
                break;
            case MONEYTYPE.MONEYTYPE_ARENA:
                result = StrDictionary.GetClientDictionaryString(11318);
                break;
            case MONEYTYPE.MONEYTYPE_PvpMoney:
                result = StrDictionary.GetClientDictionaryString(11316);
                break;
            case MONEYTYPE.MONEYTYPE_TeamMoney:
                result = StrDictionary.GetClientDictionaryString(20037);
                break;
            case MONEYTYPE.MONEYTYPE_CardScore:
                result = StrDictionary.GetClientDictionaryString(11311);
                break;
            case MONEYTYPE.MONEYTYPE_PetPoint:
                result = StrDictionary.GetClientDictionaryString(11312);
                break;
            case MONEYTYPE.MONEYTYPE_GuildMoney:
                result = StrDictionary.GetClientDictionaryString(11317);
                break;
            case MONEYTYPE.MONEYTYPE_CHIVALROUS:
                result = StrDictionary.GetClientDictionaryString(50206);
                break;
            case MONEYTYPE.MONEYTYPE_BindYuanBao:
                result = StrDictionary.GetClientDictionaryString(11319);
                break;
            case MONEYTYPE.MONEYTYPE_RuneSpar:
                result = StrDictionary.GetClientDictionaryString(11320);
                break;
            case MONEYTYPE.MONEYTYPE_RuneExp:
                result = StrDictionary.GetClientDictionaryString(11321);
                break;
            case MONEYTYPE.MONEYTYPE_JuHunExp:
                result = StrDictionary.GetClientDictionaryString(11322);
                break;
            case MONEYTYPE.MONEYTYPE_JuHunStone:
                result = StrDictionary.GetClientDictionaryString(11323);
                break;
            case MONEYTYPE.MONEYTYPE_JuHunSpar:
                result = StrDictionary.GetClientDictionaryString(11324);
                break;
            case MONEYTYPE.MONEYTYPE_WorldCupPoint:
                result = StrDictionary.GetClientDictionaryString(13510);
                break;
            case MONEYTYPE.MONEYTYPE_LingBaoPurple:
                result = StrDictionary.GetClientDictionaryString(11326);
                break;
            case MONEYTYPE.MONEYTYPE_LingBaoOrange:
                result = StrDictionary.GetClientDictionaryString(11327);
                break;
            case MONEYTYPE.MONEYTYPE_LingBaoRed:
                result = StrDictionary.GetClientDictionaryString(11328);
                break;
            case MONEYTYPE.MONEYTYPE_LingBaoGold:
                result = StrDictionary.GetClientDictionaryString(11329);
                break;
            case MONEYTYPE.MONEYTYPE_CangLingJingShi:
                result = StrDictionary.GetClientDictionaryString(11371);
                break;
            case MONEYTYPE.MONEYTYPE_JieYuanPoint:
                result = StrDictionary.GetClientDictionaryString(11331);
                break;
            case MONEYTYPE.MONEYTYPE_TeZhiPoint:
                result = StrDictionary.GetClientDictionaryString(11332);
                break;
            case MONEYTYPE.MONEYTYPE_ZhuanJingPoint:
                result = StrDictionary.GetClientDictionaryString(11333);
                break;
            case MONEYTYPE.MONEYTYPE_GongChengPoing:
                result = StrDictionary.GetClientDictionaryString(11334);
                break;
            case MONEYTYPE.MONEYTYPE_ChiJiPoint:
                result = StrDictionary.GetClientDictionaryString(11335);
                break;
            case MONEYTYPE.MONEYTYPE_CopySceneScore:
                result = StrDictionary.GetClientDictionaryString(11347);
                break;
            case MONEYTYPE.MONEYTYPE_ShiLiShop:
                result = StrDictionary.GetClientDictionaryString(11348);
                break;
            case MONEYTYPE.MONEYTYPE_HomeShop:
                result = StrDictionary.GetClientDictionaryString(11350);
                break;
            case MONEYTYPE.MONEYTYPE_YiLuoZhanJingPoint:
                result = StrDictionary.GetClientDictionaryString(11337);
                break;
            case MONEYTYPE.MONEYTYPE_ZhanJiaMoney:
                result = StrDictionary.GetClientDictionaryString(1160012);
                break;
            case MONEYTYPE.MONEYTYPE_ZhanJiaMakeIntegral:
                result = StrDictionary.GetClientDictionaryString(1150067);
                break;
            case MONEYTYPE.MONEYTYPE_ZhanJiaPracticeIntegral:
                result = StrDictionary.GetClientDictionaryString(1150068);
                break;
            case MONEYTYPE.MONEYTYPE_WarPetExp:
                result = StrDictionary.GetClientDictionaryString(30008106);
                break;
            case MONEYTYPE.MONEYTYPE_Battlefield:
                result = StrDictionary.GetClientDictionaryString(1170070);
                break;
            case MONEYTYPE.MONEYTYPE_SoulPowerGold:
                result = StrDictionary.GetClientDictionaryString(30030023);
                break;
            case MONEYTYPE.MONEYTYPE_SoulPowerWood:
                result = StrDictionary.GetClientDictionaryString(30030024);
                break;
            case MONEYTYPE.MONEYTYPE_SoulPowerWater:
                result = StrDictionary.GetClientDictionaryString(30030025);
                break;
            case MONEYTYPE.MONEYTYPE_SoulPowerFire:
                result = StrDictionary.GetClientDictionaryString(30030026);
                break;
            case MONEYTYPE.MONEYTYPE_SoulPowerSoil:
                result = StrDictionary.GetClientDictionaryString(30030027);
                break;
            case MONEYTYPE.MONEYTYPE_JiLingQiLingWuQi:
                result = StrDictionary.GetClientDictionaryString(30050085);
                break;
            case MONEYTYPE.MONEYTYPE_JiLingQiLingFangJu:
                result = StrDictionary.GetClientDictionaryString(30050086);
                break;
            case MONEYTYPE.MONEYTYPE_JiLingQiLingShouShi:
                result = StrDictionary.GetClientDictionaryString(30050087);
                break;
            case MONEYTYPE.MONEYTYPE_JiLingDestiny:
                result = StrDictionary.GetClientDictionaryString(30050084);
                break;
            case MONEYTYPE.MONEYTYPE_ShenKu:
                result = StrDictionary.GetClientDictionaryString(650103);
                break;
            case MONEYTYPE.MONEYTYPE_JiLingWuHunNewPoint:
                result = StrDictionary.GetClientDictionaryString(11370);
                break;
            case MONEYTYPE.MONEYTYPE_ShenYuMoney:
                result = StrDictionary.GetClientDictionaryString(11346);
                break;
            case MONEYTYPE.MONEYTYPE_OldGodItemPoint:
                result = StrDictionary.GetClientDictionaryString(26616);
                break;
            case MONEYTYPE.MONEYTYPE_OldGodDiamondPoint:
                result = StrDictionary.GetClientDictionaryString(26617);
                break;
            case MONEYTYPE.MONEYTYPE_PrayPoint:
                result = StrDictionary.GetClientDictionaryString(30211004);
                break;
            case MONEYTYPE.MONEYTYPE_MoYuPoint:
                result = StrDictionary.GetClientDictionaryString(11354);
                break;
        }
        return result;
    }

    /// <summary>
    /// Returns the item id used to show a currency as an item, or -1 for types without one.
    /// StarCraftMenPiao appears here, although neither the icon nor the name method lists it.
    /// </summary>
    public static int GetMoneyShowItemId(MONEYTYPE type)
    {
        int result = -1;
        switch (type)
        {
            case MONEYTYPE.MONEYTYPE_BindMoney:
                result = 150000010;
                break;
            case MONEYTYPE.MONEYTYPE_YUANBAO:
                result = 150000009;
                break;
            case MONEYTYPE.MONEYTYPE_SENSE:
                result = 150000011;
                break;
            case MONEYTYPE.MONEYTYPE_PvpMoney:
                result = 150000013;
                break;
            case MONEYTYPE.MONEYTYPE_VITALITY:
                result = 150000012;
                break;
            case MONEYTYPE.MONEYTYPE_TeamMoney:
                result = 150000014;
                break;
            case MONEYTYPE.MONEYTYPE_CardScore:
                result = 150000015;
                break;
            case MONEYTYPE.MONEYTYPE_CHIVALROUS:
                result = 150000018;
                break;
            case MONEYTYPE.MONEYTYPE_GuildMoney:
                result = 160000009;
                break;
            case MONEYTYPE.MONEYTYPE_BindYuanBao:
                result = 160000030;
                break;
            case MONEYTYPE.MONEYTYPE_RuneSpar:
                result = 160000023;
                break;
            case MONEYTYPE.MONEYTYPE_RuneExp:
                result = 160000029;
                break;
            case MONEYTYPE.MONEYTYPE_StarCraftMenPiao:
                result = 160400001;
                break;
        }
        return result;
    }

    /// <summary>
    /// True only on a TiShenFu build under either iOS flag.
    /// </summary>
    public static bool IsIosPingShen()
    {
        return GameManager.IsTiShenFu && (GameManager.IsUNITY_IOS || GameManager.IsUNITY_IPHONE);
    }

    /// <summary>
    /// Not the plain opposite of IsUseChineseRes: it delegates to IsUseEnglishRes, which also needs
    /// GfxLogicBrige.IsUse2UI. With that flag off, every language, English included, gets the
    /// Chinese units from the big-number formatters.
    /// </summary>
    public static bool IsNotChinese()
    {
        return Utils.IsUseEnglishRes();
    }

    /// <summary>
    /// Maps traditional Chinese to 0, simplified to 1, English to 2, Japanese to 3, Korean to 4 and
    /// Vietnamese to 5. Any other language also maps to 0, so 0 alone does not identify traditional
    /// Chinese.
    /// </summary>
    public static int GetLanguage2Int()
    {
        if (LanguageMgr.mCurLang == LANGUAGE.LANG_CHINESE_TRADITIONAL)
        {
            return 0;
        }
        if (LanguageMgr.mCurLang == LANGUAGE.LANG_CHINESE_SIMPLIFIED)
        {
            return 1;
        }
        if (LanguageMgr.mCurLang == LANGUAGE.LANG_ENGLISH)
        {
            return 2;
        }
        if (LanguageMgr.mCurLang == LANGUAGE.LANG_JAPANESE)
        {
            return 3;
        }
        if (LanguageMgr.mCurLang == LANGUAGE.LANG_KOREAN)
        {
            return 4;
        }
        if (LanguageMgr.mCurLang == LANGUAGE.LANG_VIETNAMESE)
        {
            return 5;
        }
        return 0;
    }

    /// <summary>
    /// Returns quality names for 0 to 6; any other value, 7 and up included, uses the quality-0
    /// text.
    /// </summary>
    public static string GetQualityName(int nQuality)
    {
        switch (nQuality)
        {
            case 0:
                return StrDictionary.GetClientDictionaryString(1672006);
            case 1:
                return StrDictionary.GetClientDictionaryString(1672100);
            case 2:
                return StrDictionary.GetClientDictionaryString(1672007);
            case 3:
                return StrDictionary.GetClientDictionaryString(1672008);
            case 4:
                return StrDictionary.GetClientDictionaryString(1672009);
            case 5:
                return StrDictionary.GetClientDictionaryString(1672010);
            case 6:
                return StrDictionary.GetClientDictionaryString(1672011);
            default:
                return StrDictionary.GetClientDictionaryString(1672006);
        }
    }

    /// <summary>
    /// Returns sprite names for MenPai values 10, 20, 30 and 40, and null for anything else, so
    /// check the result before assigning it.
    /// </summary>
    public static string GetTeamMemPaiSprite(int nMenPai)
    {
        switch (nMenPai)
        {
            case 10:
                return "New_team_profession_01";
            case 20:
                return "New_team_profession_02";
            case 30:
                return "New_team_profession_03";
            case 40:
                return "New_team_profession_04";
            default:
                return null;
        }
    }

    /// <summary>
    /// Walks every descendant of transform depth-first, transform itself excluded, and appends each
    /// T found. A child comes before its own children, which come before its next sibling. The list
    /// is not cleared, so results accumulate across calls. The Unity bool check skips destroyed
    /// components as well as missing ones.
    /// </summary>
    public static void GetComponentInChilds<T>(Transform transform, List<T> list) where T : Component
    {
        T component = default(T);
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            component = child.GetComponent<T>();
            if (component)
            {
                list.Add(component);
            }
            Utils.GetComponentInChilds<T>(child, list);
        }
    }

    /// <summary>
    /// Returns a mount-point path that starts with a slash, so it can be appended straight to
    /// "Model", as in the "Model/zuoqi_guadian_..." paths ResetMaterial uses. Unknown ids give "".
    /// </summary>
    public static string GetBindPointByZhiYe(int nId)
    {
        string result = "";
        switch (nId)
        {
            case 10:
                result = "/zuoqi_guadian_KZ";
                break;
            case 20:
                result = "/zuoqi_guadian_HL";
                break;
            case 30:
                result = "/zuoqi_guadian_CK";
                break;
            case 40:
                result = "/zuoqi_guadian_JK";
                break;
        }
        return result;
    }

    /// <summary>
    /// Formats seconds as hours, minutes and seconds with the unit strings from InitCommonStr,
    /// leaving out zero parts. 3661 gives "1" Hour2 "1" Minute "1" Second, and 3600 gives only "1"
    /// Hour2. The pooled builder is recycled after ToString.
    /// </summary>
    public static string GetTimeStrBySec(int nSecs)
    {
        var myStrBuilder = MyStrBuilder.Get();
        int num = 0;
        int num2 = 0;
        int num3 = 0;
        num3 = nSecs % 60;
        num2 = nSecs / 60 % 60;
        num = nSecs / 60 / 60;
        if (num != 0)
        {
            myStrBuilder.Append(num).Append(Utils.Hour2);
        }
        // nSecs == 0 forces the minute part in, so 0 gives "0" Minute instead of an empty string.
        if (num2 != 0 || nSecs == 0)
        {
            myStrBuilder.Append(num2).Append(Utils.Minute);
        }
        if (num3 != 0)
        {
            myStrBuilder.Append(num3).Append(Utils.Second);
        }
        string result = myStrBuilder.ToString();
        MyStrBuilder.Recycle(myStrBuilder);
        return result;
    }

    /// <summary>
    /// Millisecond variant. Negative input clamps to 0, hours and minutes appear only when
    /// non-zero, and every shown part is padded to two digits; seconds always appear. 65000 gives
    /// "01" Minute "05" Second. 3600000 gives "01" Hour2 "00" Second, skipping the zero minutes.
    /// </summary>
    public static string GetTimeStrByMilSec(long nMil)
    {
        long num = nMil / 1000L;
        if (num < 0L)
        {
            num = 0L;
        }
        long num2 = 0L;
        long num3 = 0L;
        long num4 = 0L;
        num4 = num % 60L;
        num3 = num / 60L % 60L;
        num2 = num / 60L / 60L;
        var myStrBuilder = MyStrBuilder.Get();
        if (num2 != 0L)
        {
            string text = num2.ToString();
            if (num2 < 10L)
            {
                myStrBuilder.Append("0");
            }
            myStrBuilder.Append(text).Append(Utils.Hour2);
        }
        if (num3 != 0L)
        {
            string text2 = num3.ToString();
            if (num3 < 10L)
            {
                myStrBuilder.Append("0");
            }
            myStrBuilder.Append(text2).Append(Utils.Minute);
        }
        string text3 = num4.ToString();
        if (num4 < 10L)
        {
            myStrBuilder.Append("0");
        }
        myStrBuilder.Append(text3).Append(Utils.Second);
        string result = myStrBuilder.ToString();
        MyStrBuilder.Recycle(myStrBuilder);
        return result;
    }

    /// <summary>
    /// Abbreviates in English tiers from 10^3, 10^6, 10^9 and 10^12 with the Qian, BaiWan, ShiYi
    /// and WanYi patterns. For 1239999 at the 10^6 tier: with rounding it formats 1.239999 with
    /// "f2" as 1.24, without rounding it truncates to 1.23, and without decimals integer division
    /// gives 1. Values below 1000, negatives included, print unchanged.
    /// </summary>
    private static string GetEnglishExpString(long nValue, bool bIsNeedFloatPoint = true, bool bRound = true, int nDigit = 2)
    {
        string result = "";
        if (bIsNeedFloatPoint)
        {
            if (bRound)
            {
                // nDigit sets the decimal places only in this rounding path; the truncating path
                // below always uses two.
                string format = "f" + nDigit;
                if (nValue >= 1000000000000L)
                {
                    result = string.Format(Utils.WanYi, (nValue / 1E+12f).ToString(format));
                }
                else if (nValue >= 1000000000L)
                {
                    result = string.Format(Utils.ShiYi, (nValue / 1E+09f).ToString(format));
                }
                else if (nValue >= 1000000L)
                {
                    result = string.Format(Utils.BaiWan, (nValue / 1E+06f).ToString(format));
                }
                else if (nValue >= 1000L)
                {
                    result = string.Format(Utils.Qian, (nValue / 1000f).ToString(format));
                }
                else
                {
                    result = string.Format("{0}", nValue);
                }
            }
            else
            {
                string text = "";
                if (nValue >= 1000000000000L)
                {
                    // Integer division keeps the value in hundredths of the unit before dividing
                    // by 100f: 1239999 at the 10^6 tier gives (int)123 / 100 = 1.23. "N2" also
                    // inserts the current culture's group separator, so 10^15 prints as 1,000.00
                    // in the WanYi pattern.
                    text = string.Format("{0:N2}", (int)(nValue / 10000000000L) / 100f);
                    result = string.Format(Utils.WanYi, text);
                }
                else if (nValue >= 1000000000L)
                {
                    text = string.Format("{0:N2}", (int)(nValue / 10000000L) / 100f);
                    result = string.Format(Utils.ShiYi, text);
                }
                else if (nValue >= 1000000L)
                {
                    text = string.Format("{0:N2}", (int)(nValue / 10000L) / 100f);
                    result = string.Format(Utils.BaiWan, text);
                }
                else if (nValue >= 1000L)
                {
                    text = string.Format("{0:N2}", (int)(nValue / 10L) / 100f);
                    result = string.Format(Utils.Qian, text);
                }
                else
                {
                    result = string.Format("{0}", nValue);
                }
            }
        }
        else if (nValue >= 1000000000000L)
        {
            result = string.Format(Utils.WanYi, nValue / 1000000000000L);
        }
        else if (nValue >= 1000000000L)
        {
            result = string.Format(Utils.ShiYi, nValue / 1000000000L);
        }
        else if (nValue >= 1000000L)
        {
            result = string.Format(Utils.BaiWan, nValue / 1000000L);
        }
        else if (nValue >= 1000L)
        {
            result = string.Format(Utils.Qian, nValue / 1000L);
        }
        else
        {
            result = string.Format("{0}", nValue);
        }
        return result;
    }

    /// <summary>
    /// Same tiers and rounding modes as GetEnglishExpString, but returns only the scaled number
    /// without a unit pattern. GetCombatSprite uses the same thresholds, so the unit can be shown
    /// as a sprite beside this text.
    /// </summary>
    private static string GetEnglishCombatValue(long nValue, bool bIsNeedFloatPoint = true, bool bRound = true, int nDigit = 2)
    {
        string result = "";
        if (bIsNeedFloatPoint)
        {
            if (bRound)
            {
                string format = "f" + nDigit;
                if (nValue >= 1000000000000L)
                {
                    result = (nValue / 1E+12f).ToString(format);
                }
                else if (nValue >= 1000000000L)
                {
                    result = (nValue / 1E+09f).ToString(format);
                }
                else if (nValue >= 1000000L)
                {
                    result = (nValue / 1E+06f).ToString(format);
                }
                else if (nValue >= 1000L)
                {
                    result = (nValue / 1000f).ToString(format);
                }
                else
                {
                    result = string.Format("{0}", nValue);
                }
            }
            else if (nValue >= 1000000000000L)
            {
                result = string.Format("{0:N2}", (int)(nValue / 10000000000L) / 100f);
            }
            else if (nValue >= 1000000000L)
            {
                result = string.Format("{0:N2}", (int)(nValue / 10000000L) / 100f);
            }
            else if (nValue >= 1000000L)
            {
                result = string.Format("{0:N2}", (int)(nValue / 10000L) / 100f);
            }
            else if (nValue >= 1000L)
            {
                result = string.Format("{0:N2}", (int)(nValue / 10L) / 100f);
            }
            else
            {
                result = string.Format("{0}", nValue);
            }
        }
        else if (nValue >= 1000000000000L)
        {
            result = (nValue / 1000000000000L).ToString();
        }
        else if (nValue >= 1000000000L)
        {
            result = (nValue / 1000000000L).ToString();
        }
        else if (nValue >= 1000000L)
        {
            result = (nValue / 1000000L).ToString();
        }
        else if (nValue >= 1000L)
        {
            result = (nValue / 1000L).ToString();
        }
        else
        {
            result = string.Format("{0}", nValue);
        }
        return result;
    }

    /// <summary>
    /// Abbreviates in Chinese tiers from 10^4 (Wan), 10^8 (Yi), 10^12 (WanYi) and 10^16 (YiYi). For
    /// 123456 with rounding, 12.3456 formats as 12.35 in Wan. Truncated, (int)(123456 / 100) = 1234
    /// shows as 12.34, and without decimals the result is 12. Values under 10000 print as plain
    /// integers.
    /// </summary>
    private static string GetChineseExpString(long nValue, bool bIsNeedFloatPoint = true, bool bRound = true, int nDigit = 2)
    {
        string result = "";
        if (bIsNeedFloatPoint)
        {
            if (bRound)
            {
                string format = "f" + nDigit;
                if (nValue >= 10000000000000000L)
                {
                    result = string.Format(Utils.YiYi, (nValue / 1E+16f).ToString(format));
                }
                else if (nValue >= 1000000000000L)
                {
                    result = string.Format(Utils.WanYi, (nValue / 1E+12f).ToString(format));
                }
                else if (nValue >= 100000000L)
                {
                    result = string.Format(Utils.Yi, (nValue / 1E+08f).ToString(format));
                }
                else if (nValue >= 10000L)
                {
                    result = string.Format(Utils.Wan, (nValue / 10000f).ToString(format));
                }
                else
                {
                    result = string.Format("{0}", nValue);
                }
            }
            else
            {
                string text = "";
                if (nValue >= 10000000000000000L)
                {
                    text = string.Format("{0:N2}", (int)(nValue / 100000000000000L) / 100f);
                    result = string.Format(Utils.YiYi, text);
                }
                else if (nValue >= 1000000000000L)
                {
                    text = string.Format("{0:N2}", (int)(nValue / 10000000000L) / 100f);
                    result = string.Format(Utils.WanYi, text);
                }
                else if (nValue >= 100000000L)
                {
                    text = string.Format("{0:N2}", (int)(nValue / 1000000L) / 100f);
                    result = string.Format(Utils.Yi, text);
                }
                else if (nValue >= 10000L)
                {
                    text = string.Format("{0:N2}", (int)(nValue / 100L) / 100f);
                    result = string.Format(Utils.Wan, text);
                }
                else
                {
                    result = string.Format("{0}", nValue);
                }
            }
        }
        else if (nValue >= 10000000000000000L)
        {
            result = string.Format(Utils.YiYi, nValue / 10000000000000000L);
        }
        else if (nValue >= 1000000000000L)
        {
            result = string.Format(Utils.WanYi, nValue / 1000000000000L);
        }
        else if (nValue >= 100000000L)
        {
            result = string.Format(Utils.Yi, nValue / 100000000L);
        }
        else if (nValue >= 10000L)
        {
            result = string.Format(Utils.Wan, nValue / 10000L);
        }
        else
        {
            result = string.Format("{0}", nValue);
        }
        return result;
    }

    /// <summary>
    /// Bare-number counterpart of GetChineseExpString with the same tiers, matching
    /// GetCombatSprite's Chinese thresholds.
    /// </summary>
    private static string GetChineseCombatValue(long nValue, bool bIsNeedFloatPoint = true, bool bRound = true, int nDigit = 2)
    {
        string result = "";
        if (bIsNeedFloatPoint)
        {
            if (bRound)
            {
                string format = "f" + nDigit;
                if (nValue >= 10000000000000000L)
                {
                    result = (nValue / 1E+16f).ToString(format);
                }
                else if (nValue >= 1000000000000L)
                {
                    result = (nValue / 1E+12f).ToString(format);
                }
                else if (nValue >= 100000000L)
                {
                    result = (nValue / 1E+08f).ToString(format);
                }
                else if (nValue >= 10000L)
                {
                    result = (nValue / 10000f).ToString(format);
                }
                else
                {
                    result = string.Format("{0}", nValue);
                }
            }
            else if (nValue >= 10000000000000000L)
            {
                result = string.Format("{0:N2}", (int)(nValue / 100000000000000L) / 100f);
            }
            else if (nValue >= 1000000000000L)
            {
                result = string.Format("{0:N2}", (int)(nValue / 10000000000L) / 100f);
            }
            else if (nValue >= 100000000L)
            {
                result = string.Format("{0:N2}", (int)(nValue / 1000000L) / 100f);
            }
            else if (nValue >= 10000L)
            {
                result = string.Format("{0:N2}", (int)(nValue / 100L) / 100f);
            }
            else
            {
                result = string.Format("{0}", nValue);
            }
        }
        else if (nValue >= 10000000000000000L)
        {
            result = (nValue / 10000000000000000L).ToString();
        }
        else if (nValue >= 1000000000000L)
        {
            result = (nValue / 1000000000000L).ToString();
        }
        else if (nValue >= 100000000L)
        {
            result = (nValue / 100000000L).ToString();
        }
        else if (nValue >= 10000L)
        {
            result = (nValue / 10000L).ToString();
        }
        else
        {
            result = string.Format("{0}", nValue);
        }
        return result;
    }

    /// <summary>
    /// Whole-unit abbreviation with no decimals: 1234567 gives 1 with BaiWan in English mode and
    /// 123 with Wan in Chinese mode.
    /// </summary>
    public static string GetBigValueString(long lValue)
    {
        string text = null;
        if (Utils.IsNotChinese())
        {
            text = Utils.GetEnglishExpString(lValue, false, true, 2);
        }
        else
        {
            text = Utils.GetChineseExpString(lValue, false, true, 2);
        }
        return text;
    }

    /// <summary>
    /// Gives two rounded decimals with a unit pattern; IsNotChinese chooses between the English and
    /// Chinese tiers.
    /// </summary>
    public static string GetExpString(long nExp)
    {
        string text = null;
        if (Utils.IsNotChinese())
        {
            text = Utils.GetEnglishExpString(nExp, true, true, 2);
        }
        else
        {
            text = Utils.GetChineseExpString(nExp, true, true, 2);
        }
        return text;
    }

    /// <summary>
    /// Like GetExpString but truncates to two decimals instead of rounding, so the shown value
    /// never exceeds the real one.
    /// </summary>
    public static string GetCombatString(long combatNum)
    {
        string result = "";
        if (Utils.IsNotChinese())
        {
            result = Utils.GetEnglishExpString(combatNum, true, false, 2);
        }
        else
        {
            result = Utils.GetChineseExpString(combatNum, true, false, 2);
        }
        return result;
    }

    /// <summary>
    /// Returns a bare number with two decimals, to pair with GetCombatSprite; bRound chooses
    /// rounding or truncation.
    /// </summary>
    public static string GetCombatValue(long combatNum, bool bRound = true)
    {
        string text = null;
        if (Utils.IsNotChinese())
        {
            text = Utils.GetEnglishCombatValue(combatNum, true, bRound, 2);
        }
        else
        {
            text = Utils.GetChineseCombatValue(combatNum, true, bRound, 2);
        }
        return text;
    }

    /// <summary>
    /// Returns a unit sprite name using the same thresholds as the bare combat formatters. Values
    /// below the lowest threshold (1000 in English mode, 10000 in Chinese mode) give "", and the
    /// bare number then stands alone.
    /// </summary>
    public static string GetCombatSprite(long combatNum)
    {
        string text = "";
        if (Utils.IsNotChinese())
        {
            if (combatNum >= 1000000000000L)
            {
                text = "common_wanyi";
            }
            else if (combatNum >= 1000000000L)
            {
                text = "common_shiyi";
            }
            else if (combatNum >= 1000000L)
            {
                text = "common_baiwan";
            }
            else if (combatNum >= 1000L)
            {
                text = "common_qian";
            }
        }
        else if (combatNum >= 10000000000000000L)
        {
            text = "common_yiyi";
        }
        else if (combatNum >= 1000000000000L)
        {
            text = "common_wanyi";
        }
        else if (combatNum >= 100000000L)
        {
            text = "common_yi";
        }
        else if (combatNum >= 10000L)
        {
            text = "common_wan";
        }
        return text;
    }

    public static string GetShenQiRenZhuTagString(long nDamage)
    {
        return Utils.GetCombatString(nDamage);
    }

    /// <summary>
    /// Multiplies attrValue by the row's Ratio, or returns 0 when attrId has no Tab_AttrPowerBase
    /// row. The long becomes a float, so very large values lose low digits.
    /// </summary>
    public static float GetAttrCombat(int attrId, long attrValue)
    {
        float num = 0f;
        Tab_AttrPowerBase dataById = DataInstance<Tab_AttrPowerBase>.Instance.GetDataById(attrId);
        if (dataById == null)
        {
            return num;
        }
        return (float)attrValue * dataById.Ratio;
    }

    /// <summary>
    /// Removes the fraction from GetExpString's text, from the '.' up to the last digit in the
    /// string. When the unit pattern holds no digits, "12.35" plus unit becomes "12" plus unit.
    /// This truncates rather than rounds, so 12.99 shows as 12. Text without a '.' passes through.
    /// </summary>
    public static string GetExpStringNoDot(long nExp)
    {
        string expString = Utils.GetExpString(nExp);
        if (expString != null && expString.Contains("."))
        {
            char[] array = new char[]
            {
                '0',
                '1',
                '2',
                '3',
                '4',
                '5',
                '6',
                '7',
                '8',
                '9'
            };
            int num = expString.IndexOf(".");
            int num2 = expString.LastIndexOfAny(array);
            return expString.Remove(num, num2 - num + 1);
        }
        return expString;
    }

    /// <summary>
    /// Uses two rounded decimals, or whole units when bIsNeedFloatPoint is false.
    /// </summary>
    public static string GetHpString(long lHp, bool bIsNeedFloatPoint = true)
    {
        string text = null;
        if (Utils.IsNotChinese())
        {
            text = Utils.GetEnglishExpString(lHp, bIsNeedFloatPoint, true, 2);
        }
        else
        {
            text = Utils.GetChineseExpString(lHp, bIsNeedFloatPoint, true, 2);
        }
        return text;
    }

    /// <summary>
    /// Returns the player's current amount of eMoney in whole-unit abbreviated form.
    /// </summary>
    public static string GetMoneyBigCount(MONEYTYPE eMoney)
    {
        return Utils.GetBigValueString(GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((int)eMoney));
    }

    /// <summary>
    /// Levels above 350 show as the excess over 350, behind a dictionary prefix by default. 360
    /// gives prefix + "10", or just "10" with bIsNeedPrefix false. Levels of 350 and below print as
    /// is.
    /// </summary>
    public static string GetLvlString(int nLvl, bool bIsNeedPrefix = true)
    {
        string text = null;
        if (nLvl > 350)
        {
            if (bIsNeedPrefix)
            {
                var myStrBuilder = MyStrBuilder.Get();
                myStrBuilder.Append(StrDictionary.GetClientDictionaryString(11450));
                myStrBuilder.Append(nLvl - 350);
                text = myStrBuilder.ToString();
                MyStrBuilder.Recycle(myStrBuilder);
            }
            else
            {
                text = (nLvl - 350).ToString();
            }
        }
        else
        {
            text = nLvl.ToString();
        }
        return text;
    }

    public static string GetShenZhuangLvlString(int nLvl, bool bIsNeedPrefix = true)
    {
        return StrDictionary.GetClientDictionaryString(7222, new object[] { nLvl });
    }

    /// <summary>
    /// Picks the star-effect rows active at nStarCount, keyed by ExclusionId so the first row in
    /// table order wins each group. A row applies when its StarCount equals nStarCount or
    /// nStarCount - 1. It also applies when both counts are at least 28 and the row does not exceed
    /// nStarCount. At 30 stars rows for 28, 29 and 30 qualify but not 10; at 15 only 14 and 15
    /// qualify.
    /// </summary>
    public static Dictionary<int, Tab_EquipStarEffect> AnalyzeEquipStarEffect(int nStarCount)
    {
        Dictionary<int, Tab_EquipStarEffect> dictionary = new Dictionary<int, Tab_EquipStarEffect>();
        List<Tab_EquipStarEffect> listData = DataInstance<Tab_EquipStarEffect>.Instance.ListData;
        for (int i = 0; i < listData.Count; i++)
        {
            if (nStarCount >= listData[i].StarCount)
            {
                Tab_EquipStarEffect tab_EquipStarEffect = null;
                // Because of the 28 clause, every row from 28 up stays active together at high
                // counts, rather than only the top two levels.
                if ((nStarCount - listData[i].StarCount <= 1 || (listData[i].StarCount >= 28 && nStarCount >= 28)) && listData[i].StarCount <= nStarCount)
                {
                    tab_EquipStarEffect = listData[i];
                    if (!dictionary.ContainsKey(tab_EquipStarEffect.ExclusionId))
                    {
                        dictionary.Add(tab_EquipStarEffect.ExclusionId, listData[i]);
                    }
                }
            }
        }
        return dictionary;
    }

    /// <summary>
    /// Finds the object that carries the visible model (the mount while riding) and forwards to the
    /// GameObject overload.
    /// </summary>
    public static void OnEquipStarCountChange(Obj_OtherPlayer vObj, int nOld, int nNew, int nMenpai)
    {
        GameObject playerGo = Utils.GetPlayerGo(vObj);
        if (playerGo != null)
        {
            Utils.OnEquipStarCountChange(playerGo, nOld, nNew, nMenpai);
        }
    }

    /// <summary>
    /// Swaps star effects when the count changes. It removes the effects chosen for nOld, resets
    /// lighting on the four mount-point models, then queues loads for the effects chosen for nNew.
    /// index = nMenPai / 10 - 1 picks the per-MenPai entry, so MenPai 20 uses entry 1. Removal uses
    /// Destroy, which completes at the end of the frame.
    /// </summary>
    public static void OnEquipStarCountChange(GameObject objGo, int nOld, int nNew, int nMenPai)
    {
        if (objGo == null)
        {
            return;
        }
        Dictionary<int, Tab_EquipStarEffect> dictionary = Utils.AnalyzeEquipStarEffect(nOld);
        Dictionary<int, Tab_EquipStarEffect> dictionary2 = Utils.AnalyzeEquipStarEffect(nNew);
        int index = nMenPai / 10 - 1;
        Transform transform = objGo.transform;
        var myStrBuilder = MyStrBuilder.Get();
        foreach (int key in dictionary.Keys)
        {
            // The pooled builder is cleared for each key and builds "Model" + MountPoint + "/" +
            // effect name. This is the same child path the load callback attaches to.
            myStrBuilder.Clear();
            Tab_EquipStarEffect tab_EquipStarEffect = dictionary[key];
            myStrBuilder.Append("Model");
            myStrBuilder.Append(tab_EquipStarEffect.MountPoint);
            myStrBuilder.Append("/");
            myStrBuilder.Append(tab_EquipStarEffect.EffectPathList[index]);
            Transform transform2 = transform.Find(myStrBuilder.ToString());
            if (transform2 != null)
            {
                UnityEngine.Object.Destroy(transform2.gameObject);
            }
        }
        MyStrBuilder.Recycle(myStrBuilder);
        // Lighting is reset only when the object has a "Model" child; the new effects' callbacks
        // then apply their own light and rim values.
        if (objGo.transform.Find("Model") != null)
        {
            Utils.ResetMaterial(objGo, "Model/zuoqi_guadian_KZ");
            Utils.ResetMaterial(objGo, "Model/zuoqi_guadian_CK");
            Utils.ResetMaterial(objGo, "Model/zuoqi_guadian_JK");
            Utils.ResetMaterial(objGo, "Model/zuoqi_guadian_HL");
        }
        foreach (int key2 in dictionary2.Keys)
        {
            Utils.AddEquipStarEffect(objGo, dictionary2[key2], index);
        }
    }

    /// <summary>
    /// Clears lighting on every renderer under modelPoint, inactive ones included, by setting
    /// LightPower to 0 and FresnelColor from the "000000FF" string via UIManager. Renderers whose
    /// name contains "chibang" are left alone, and a missing path is ignored.
    /// </summary>
    private static void ResetMaterial(GameObject objGo, string modelPoint)
    {
        Transform transform = objGo.transform.Find(modelPoint);
        if (transform != null)
        {
            Renderer[] componentsInChildren = transform.GetComponentsInChildren<Renderer>(true);
            for (int i = 0; i < componentsInChildren.Length; i++)
            {
                if (componentsInChildren[i].name.IndexOf("chibang") == -1)
                {
                    componentsInChildren[i].GetPropertyBlock(Utils.m_prop);
                    Utils.m_prop.SetFloat(ShaderProp.LightPower, 0f);
                    Utils.m_prop.SetColor(ShaderProp.FresnelColor, UIManager.Instance().getColorByString("000000FF"));
                    componentsInChildren[i].SetPropertyBlock(Utils.m_prop);
                }
            }
        }
    }

    /// <summary>
    /// Returns the player's own object, or the Obj_Mount found under it when MountID is positive
    /// and that component exists.
    /// </summary>
    public static GameObject GetPlayerGo(Obj_OtherPlayer vObj)
    {
        GameObject gameObject = vObj.gameObject;
        if (vObj.MountID > 0)
        {
            Obj_Mount componentInChildren = ComponentFactory.Inst.GetComponentInChildren<Obj_Mount>(gameObject, false, null);
            if (componentInChildren != null)
            {
                gameObject = componentInChildren.gameObject;
            }
        }
        return gameObject;
    }

    /// <summary>
    /// Reads MenPai from the player and forwards to the GameObject overload on the model-bearing
    /// object.
    /// </summary>
    public static void ProcessEquipStarEffect(Obj_OtherPlayer vObj, int nStarCount)
    {
        int menPai = vObj.MenPai;
        GameObject playerGo = Utils.GetPlayerGo(vObj);
        if (playerGo != null)
        {
            Utils.ProcessEquipStarEffect(playerGo, nStarCount, menPai);
        }
    }

    /// <summary>
    /// Queues every star effect chosen for nStarCount without removing existing ones; use
    /// OnEquipStarCountChange when replacing an earlier count.
    /// </summary>
    public static void ProcessEquipStarEffect(GameObject objGo, int nStarCount, int nMenPai)
    {
        Dictionary<int, Tab_EquipStarEffect> dictionary = Utils.AnalyzeEquipStarEffect(nStarCount);
        Tab_EquipStarEffect tab_EquipStarEffect = null;
        int index = nMenPai / 10 - 1;
        using (Dictionary<int, Tab_EquipStarEffect>.KeyCollection.Enumerator enumerator = dictionary.Keys.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                int key = enumerator.Current;
                Tab_EquipStarEffect tab_EquipStarEffect2 = dictionary[key];
                if ((nStarCount - tab_EquipStarEffect2.StarCount <= 1 || (tab_EquipStarEffect2.StarCount >= 28 && nStarCount >= 28)) && tab_EquipStarEffect2.StarCount <= nStarCount)
                {
                    tab_EquipStarEffect = tab_EquipStarEffect2;
                    Utils.AddEquipStarEffect(objGo, tab_EquipStarEffect, index);
                }
            }
        }
    }

    /// <summary>
    /// True for ids 120 to 124, 999 and 601, for ids accepted by the helpers it calls, and for any
    /// scene whose Tab_SceneClass Type is 6. A missing row makes ?. yield null, and null == 6 is
    /// false.
    /// </summary>
    public static bool IsInWorldBossScene(int sceneId)
    {
        return sceneId == 120 || sceneId == 121 || sceneId == 122 || sceneId == 123 || sceneId == 124 || 
               sceneId == 999 || 
               Utils.IsInYiLuoZhanJing(sceneId) || 
               Utils.IsInTaiChuGuKuang(sceneId) || 
               Utils.IsInShenYu(sceneId) || 
               Utils.IsInZhanJiaCS(sceneId) || 
               sceneId == 601 || 
               Utils.IsInMoXiangYa(sceneId) || 
               Utils.IsShenMoPanel(sceneId) || 
               (DataInstance<Tab_SceneClass>.Instance.GetDataById(sceneId)?.Type == 6);
    }

    /// <summary>
    /// Inclusive range 2000 to 2004.
    /// </summary>
    public static bool IsShenMoPanel(int sceneId)
    {
        return sceneId >= 2000 && sceneId <= 2004;
    }

    public static bool IsInMoXiangYa(int sceneId)
    {
        return sceneId == 102 || sceneId == 103 || sceneId == 105 || sceneId == 106;
    }

    public static bool IsInPiaoMiao(int sceneId)
    {
        return sceneId == 118 || sceneId == 119;
    }

    public static bool IsInYiLuoZhanJing(int sceneId)
    {
        return sceneId == 500 || sceneId == 501 || sceneId == 502;
    }

    public static bool IsInTaiChuGuKuang(int sceneId)
    {
        return sceneId == 610;
    }

    public static bool IsInShenYu(int sceneId)
    {
        return sceneId == 981 || sceneId == 985 || sceneId == 982;
    }

    /// <summary>
    /// IsInShenYu's ids without 982.
    /// </summary>
    public static bool IsInShenYuNoBattle(int sceneId)
    {
        return sceneId == 981 || sceneId == 985;
    }

    /// <summary>
    /// Inclusive range 1600 to 1610; IsInCombatPetCS uses the separate inclusive range 1501 to
    /// 1599.
    /// </summary>
    public static bool IsInZhanJiaCS(int sceneId)
    {
        return sceneId >= 1600 && sceneId <= 1610;
    }

    public static bool IsInCombatPetCS(int sceneId)
    {
        return sceneId >= 1501 && sceneId <= 1599;
    }

    /// <summary>
    /// Queues an asynchronous load of the prefab under "Prefab/Effect/WSzhuangbei/" for MenPai
    /// index nIdx, with objGo as parent. OnLoadEquipStarEffect reads the row back from m_Param and
    /// the index from m_Data_param. Nothing is attached until that callback runs.
    /// </summary>
    public static void AddEquipStarEffect(GameObject objGo, Tab_EquipStarEffect vInfo, int nIdx)
    {
        GameManager.gameManager.ABManager.AddLoadTask(new EffectLoadTask("Prefab/Effect/WSzhuangbei/" + vInfo.EffectPathList[nIdx], objGo, -1, null, nIdx, 0, 0, new EffectLoadTask.OnEffectLoad(Utils.OnLoadEquipStarEffect), objGo, vInfo));
    }

    /// <summary>
    /// Parents the loaded instance under "Model" + MountPoint with an identity local transform. If
    /// a child with the effect's name is already there, the new instance is destroyed instead. It
    /// then tints every non-"chibang" renderer under the body's Model, or the mount's Model while
    /// riding, with the light and rim values at the same index.
    /// </summary>
    public static void OnLoadEquipStarEffect(EffectLoadTask vTask)
    {
        Tab_EquipStarEffect tab_EquipStarEffect = vTask.m_Param as Tab_EquipStarEffect;
        if (tab_EquipStarEffect == null)
        {
            return;
        }
        GameObject instGO = vTask.InstGO;
        GameObject parentObj = vTask.m_ParentObj;
        if (instGO == null)
        {
            return;
        }
        // This index, set when the task was queued, selects from EffectPathList and from the
        // colour and power lists.
        int num = (int)vTask.m_Data_param;
        Transform transform = parentObj.transform.Find("Model" + tab_EquipStarEffect.MountPoint);
        if (transform != null)
        {
            Transform transform2 = instGO.transform;
            bool flag = false;
            for (int i = 0; i < transform.childCount; i++)
            {
                if (transform.GetChild(i).name.Equals(tab_EquipStarEffect.EffectPathList[num]))
                {
                    flag = true;
                    break;
                }
            }
            if (!flag)
            {
                transform2.parent = transform;
                transform2.localScale = Vector3.one;
                transform2.localPosition = Vector3.zero;
                transform2.localRotation = Quaternion.identity;
            }
            else
            {
                UnityEngine.Object.Destroy(instGO);
            }
        }
        // Without a "Model" child on the parent no renderer is tinted.
        Transform transform3 = parentObj.transform.Find("Model");
        if (transform3 == null)
        {
            return;
        }
        Obj_OtherPlayer component = ObjFactory.Inst.GetComponent<Obj_OtherPlayer>(parentObj, null);
        Obj_MainPlayer component2 = ObjFactory.Inst.GetComponent<Obj_MainPlayer>(parentObj, null);
        if (component != null && component.IsOnMount())
        {
            Transform transform4 = component.MountObj.transform.Find("Model");
            if (transform4 != null)
            {
                transform3 = transform4;
            }
        }
        // The main-player check runs after the other-player one, so if both components are present
        // the main player's mount model is tinted.
        if (component2 != null && component2.IsOnMount())
        {
            Transform transform5 = component2.MountObj.transform.Find("Model");
            if (transform5 != null)
            {
                transform3 = transform5;
            }
        }
        if (transform3 != null)
        {
            Renderer[] componentsInChildren = transform3.GetComponentsInChildren<Renderer>(true);
            for (int j = 0; j < componentsInChildren.Length; j++)
            {
                if (componentsInChildren[j].name.IndexOf("chibang") == -1)
                {
                    componentsInChildren[j].GetPropertyBlock(Utils.m_prop);
                    Utils.m_prop.SetColor(ShaderProp.LightColor, UIManager.Instance().getColorByString(tab_EquipStarEffect.LightColorList[num]));
                    Utils.m_prop.SetFloat(ShaderProp.LightPower, tab_EquipStarEffect.LightPowerList[num]);
                    Utils.m_prop.SetColor(ShaderProp.FresnelColor, UIManager.Instance().getColorByString(tab_EquipStarEffect.RimbColorList[num]));
                    Utils.m_prop.SetFloat(ShaderProp.FresnelPower, tab_EquipStarEffect.RimbPowerList[num]);
                    Utils.m_prop.SetFloat(ShaderProp.FresnelSize, tab_EquipStarEffect.RimbWidthList[num]);
                    componentsInChildren[j].SetPropertyBlock(Utils.m_prop);
                }
            }
        }
    }

    /// <summary>
    /// Plays the effect through the object's ObjAnimModel; objects without one are ignored.
    /// </summary>
    public static void AddActivityAvatarEffect(GameObject objGo, Tab_Effect vInfo)
    {
        ObjAnimModel component = ComponentFactory.Inst.GetComponent<ObjAnimModel>(objGo, null);
        if (component != null)
        {
            component.m_EffectLogic.PlayEffect(vInfo.EffectID, null, null, null);
        }
    }

    /// <summary>
    /// Adds the avatar effect for another player, with two EffectIDList entries per MenPai: index =
    /// (MenPai / 10 - 1) * 2 + Sex - 1. MenPai 20 and Sex 2 use entry 3. MenPai and Sex come from
    /// GameManager's OtherPlayerData, not from objGo, and existing effects are not cleared first.
    /// </summary>
    public static void OnOtherPlayerActivityAvatarChange(GameObject objGo, int nId)
    {
        if (nId <= 0)
        {
            return;
        }
        Tab_ActivityShowBase dataById = DataInstance<Tab_ActivityShowBase>.Instance.GetDataById(nId);
        if (dataById != null)
        {
            int menPai = GameManager.gameManager.OtherPlayerData.MenPai;
            int sex = GameManager.gameManager.OtherPlayerData.Sex;
            int index = (menPai / 10 - 1) * 2 + sex - 1;
            Tab_Effect dataById2 = DataInstance<Tab_Effect>.Instance.GetDataById(dataById.EffectIDList[index]);
            if (dataById2 != null)
            {
                Utils.AddActivityAvatarEffect(objGo, dataById2);
            }
        }
    }

    /// <summary>
    /// Local-player version that indexes by ChangeJobId instead of MenPai. When both rows exist, it
    /// clears all model effects (if the old row's effect exists) and then adds the new one. When
    /// only the new row exists, it just adds. nNew &lt;= 0 returns at once, so nothing is cleared
    /// then.
    /// </summary>
    public static void OnPlayerActivityAvatarChange(GameObject objGo, int nOld, int nNew)
    {
        if (nNew <= 0)
        {
            return;
        }
        Tab_ActivityShowBase dataById = DataInstance<Tab_ActivityShowBase>.Instance.GetDataById(nOld);
        Tab_ActivityShowBase dataById2 = DataInstance<Tab_ActivityShowBase>.Instance.GetDataById(nNew);
        int changeJobId = GameManager.gameManager.PlayerDataPool.ChangeJobId;
        int sex = GameManager.gameManager.PlayerDataPool.AttrData.Sex;
        int index = (changeJobId / 10 - 1) * 2 + sex - 1;
        if (dataById != null)
        {
            if (dataById2 != null)
            {
                Tab_Effect dataById3 = DataInstance<Tab_Effect>.Instance.GetDataById(dataById.EffectIDList[index]);
                if (dataById3 != null)
                {
                    ObjAnimModel component = ComponentFactory.Inst.GetComponent<ObjAnimModel>(objGo, null);
                    if (component != null)
                    {
                        component.m_EffectLogic.ClearEffect();
                    }
                }
                Tab_Effect dataById4 = DataInstance<Tab_Effect>.Instance.GetDataById(dataById2.EffectIDList[index]);
                if (dataById4 != null)
                {
                    Utils.AddActivityAvatarEffect(objGo, dataById4);
                }
            }
        }
        else if (dataById2 != null)
        {
            Tab_Effect dataById5 = DataInstance<Tab_Effect>.Instance.GetDataById(dataById2.EffectIDList[index]);
            if (dataById5 != null)
            {
                Utils.AddActivityAvatarEffect(objGo, dataById5);
            }
        }
    }

    /// <summary>
    /// Delegates to the local-player path.
    /// </summary>
    public static void OnActivityAvatarChange(GameObject objGo, int nOld, int nNew)
    {
        Utils.OnPlayerActivityAvatarChange(objGo, nOld, nNew);
    }

    /// <summary>
    /// Matches three exact resolutions on iOS, each only with width greater than height, so the
    /// same screens in portrait return false.
    /// </summary>
    public static bool IsIphoneX()
    {
        bool result = false;
        if (EnvUtils.IsUNITY_IOS())
        {
            if (Screen.width == 2688 && Screen.height == 1242)
            {
                result = true;
            }
            if (Screen.width == 2436 && Screen.height == 1125)
            {
                result = true;
            }
            if (Screen.width == 1792 && Screen.height == 828)
            {
                result = true;
            }
        }
        return result;
    }

    /// <summary>
    /// True when the device model contains any '|'-separated entry from config 10001. Matching is
    /// by substring and case-sensitive. An empty entry, such as one from a trailing '|', matches
    /// every non-empty model.
    /// </summary>
    public static bool IsExternScreenNotLimit()
    {
        if (Utils.externScreenNotLimit == null)
        {
            Utils.externScreenNotLimit = new List<string>(DataInstance<Tab_ClientConfig>.Instance.GetDataById(10001).StringParam.Split(new char[]
            {
                '|'
            }));
        }
        for (int i = 0; i < Utils.externScreenNotLimit.Count; i++)
        {
            string deviceModel = SystemInfo.deviceModel;
            if (!string.IsNullOrEmpty(deviceModel) && deviceModel.Contains(Utils.externScreenNotLimit[i]))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Refuses with tip 1133 when the main player is dead. Otherwise it refuses with tip 1134 when
    /// the scene is not 999 and the player is not flagged IsInOtherWorld.
    /// </summary>
    public static bool CanGoBack()
    {
        bool result = true;
        if (Singleton<ObjManager>.Instance.MainPlayer.IsDie())
        {
            result = false;
            MessageTipManager.ShowTips(1133, new object[0]);
        }
        else if (GameManager.gameManager.RunningScene != 999 && 
                 !GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.IsInOtherWorld)
        {
            result = false;
            MessageTipManager.ShowTips(1134, new object[0]);
        }
        return result;
    }

    /// <summary>
    /// True when the current scene's row has Type 7 or the player is flagged IsInOtherWorld; a
    /// missing scene row gives false even with the flag set. With showTips, ActivityID 11 picks a
    /// tip by whether the scene is 601, then scene Type 9 picks another. The return value is the
    /// same whether or not a tip shows.
    /// </summary>
    public static bool IsInOtherWorld(bool showTips = true, int ActivityID = 0)
    {
        bool result = false;
        Tab_SceneClass dataById = DataInstance<Tab_SceneClass>.Instance.GetDataById(GameManager.gameManager.RunningScene);
        if (dataById != null && (dataById.Type == 7 || GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.IsInOtherWorld))
        {
            if (showTips)
            {
                if (ActivityID == 11)
                {
                    if (GameManager.gameManager.RunningScene == 601)
                    {
                        MessageTipManager.ShowTips(99112, new object[0]);
                    }
                    else
                    {
                        MessageTipManager.ShowTips(99115, new object[0]);
                    }
                }
                else if (dataById.Type == 9)
                {
                    MessageTipManager.ShowTips(99244, new object[0]);
                }
                else
                {
                    MessageTipManager.ShowTips(99115, new object[0]);
                }
            }
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Scenes 160 to 178 inclusive.
    /// </summary>
    public static bool IsPrisonScene()
    {
        return GameManager.gameManager.RunningScene > 159 && GameManager.gameManager.RunningScene <= 178;
    }

    /// <summary>
    /// Copies nList without its -1 entries into a pooled list and leaves nList unchanged. The
    /// caller owns the result and must return it through RejectDefaultRecycleList, as
    /// GetBitNumOfItemShowTypeList does.
    /// </summary>
    public static List<int> RejectDefaultOnList(List<int> nList)
    {
        List<int> list = MyListPool<int>.Get();
        for (int i = 0; i < nList.Count; i++)
        {
            if (nList[i] != -1)
            {
                list.Add(nList[i]);
            }
        }
        return list;
    }

    public static void RejectDefaultRecycleList(List<int> list)
    {
        MyListPool<int>.Recycle(list);
    }

    /// <summary>
    /// Frame sprite for qualities 0 to 9; any other value gets a separate default border.
    /// </summary>
    public static string GetItemQualityContent(int nQuality)
    {
        string result = string.Empty;
        switch (nQuality)
        {
            case 0:
                result = "public_quality_0";
                break;
            case 1:
                result = "public_quality_1";
                break;
            case 2:
                result = "public_quality_2";
                break;
            case 3:
                result = "public_quality_3";
                break;
            case 4:
                result = "public_quality_4";
                break;
            case 5:
                result = "public_quality_5";
                break;
            case 6:
                result = "public_quality_6";
                break;
            case 7:
                result = "public_quality_7";
                break;
            case 8:
                result = "public_quality_8";
                break;
            case 9:
                result = "public_quality_9";
                break;
            default:
                result = "common_border_0";
                break;
        }
        return result;
    }

    /// <summary>
    /// Builds a bit mask from row nId's type list, skipping -1: [2, -1, 5] gives 4 + 32 = 36.
    /// Entries are added rather than ORed, so a repeated value such as [2, 2] gives 8.
    /// </summary>
    public static int GetBitNumOfItemShowTypeList(int nId)
    {
        int num = 0;
        List<int> list = Utils.RejectDefaultOnList(DataInstance<Tab_CommonItemParamTypeList>.Instance.GetDataById(nId).ParamTypeList);
        for (int i = 0; i < list.Count; i++)
        {
            num += 1 << list[i];
        }
        Utils.RejectDefaultRecycleList(list);
        return num;
    }

    /// <summary>
    /// Scales relative to a 16:9 aspect: wider screens stretch x, narrower ones stretch y, and
    /// aspects are capped at 7:3. 2340x1080 (2.167) gives x 1.219, and 1024x768 (1.333) gives y
    /// 1.333. 1920x1080 gives (1, 1, 1), and 3000x1080 is capped at 2.333, giving x 1.3125.
    /// </summary>
    public static Vector3 GetAdapterScale()
    {
        Vector3 result = Vector3.one;
        float num = (float)Screen.width / (float)Screen.height;
        num = Mathf.Min(num, 2.33333325f);
        float num2 = 1.77777779f;
        if (num > num2)
        {
            result.x = num / num2;
        }
        else
        {
            result.y = num2 / num;
        }
        return result;
    }

    /// <summary>
    /// Creates the instance through its public parameterless constructor and casts it to
    /// ComponentBase; other types throw InvalidCastException.
    /// </summary>
    public static ComponentBase Create(Type ttype, GameObject o = null)
    {
        return (ComponentBase)Activator.CreateInstance(ttype);
    }

    public static object Create(Type type)
    {
        return Activator.CreateInstance(type);
    }

    /// <summary>
    /// The Unity bool check skips both null and destroyed buttons.
    /// </summary>
    public static void RemoveButtonOnClickEnvent(UIButton btn)
    {
        if (btn)
        {
            btn.onClick.Clear();
        }
    }

    /// <summary>
    /// Overload that discards whether the ground was hit.
    /// </summary>
    public static Vector3 GetTerrainPosition(Vector3 orgPosition)
    {
        bool flag = false;
        return Utils.GetTerrainPosition(orgPosition, out flag);
    }

    /// <summary>
    /// Casts a ray from y 300 down 500 units on layer mask 512 (layer 9 only). A hit sets y from
    /// the hit point, refined by NavMesh sampling, and sets bHit. On a miss x and z stay, y comes
    /// from a ray at the scene's entry point, and bHit is false; if that ray also misses, y is
    /// unchanged. Without a GameManager the input is returned.
    /// </summary>
    public static Vector3 GetTerrainPosition(Vector3 orgPosition, out bool bHit)
    {
        if (GameManager.gameManager == null)
        {
            bHit = false;
            return orgPosition;
        }
        Vector3 result = orgPosition;
        Vector3 position = orgPosition;
        // Casting from a fixed height ignores the input y, so a position below the ground still
        // finds the surface; ground below y -200 is out of reach.
        position.y = 300f;
        RaycastHit raycastHit;
        if (Physics.Raycast(new Ray(position, -Vector3.up), out raycastHit, 500f, 512))
        {
            orgPosition.y = raycastHit.point.y;
            orgPosition.y = Utils.GetNavSampleHeight(orgPosition);
            bHit = true;
            return orgPosition;
        }
        int runningScene = GameManager.gameManager.RunningScene;
        Tab_SceneClass dataById = DataInstance<Tab_SceneClass>.Instance.GetDataById(runningScene);
        if (dataById != null)
        {
            RaycastHit raycastHit2;
            if (Physics.Raycast(new Ray(new Vector3(dataById.Entry_x, 100f, dataById.Entry_z), -Vector3.up), out raycastHit2, 500f, 512))
            {
                result.y = raycastHit2.point.y;
                result.y = Utils.GetNavSampleHeight(result);
            }
            else
            {
                LogModule.ErrorLog("[GetTerrainPosition] ERROR! Not Find This Point!!!" + orgPosition, new object[0]);
            }
        }
        bHit = false;
        return result;
    }

    /// <summary>
    /// Returns the height of the nearest NavMesh point within 200 units over all areas (-1), or
    /// pos.y when none is found.
    /// </summary>
    public static float GetNavSampleHeight(Vector3 pos)
    {
        NavMeshHit navMeshHit;
        bool flag = NavMesh.SamplePosition(pos, out navMeshHit, 200f, -1);
        if (flag)
        {
            return navMeshHit.position.y;
        }
        return pos.y;
    }

    /// <summary>
    /// Sets leftActive or rightActive when the artifact's class has another row with a lower or
    /// higher Id. Rows in the current ladder artifact's class whose Index is beyond that ladder row
    /// are skipped. The scan stops once both flags are set, and an unknown nId leaves both false.
    /// </summary>
    public static void GetArtifactLeftAndRightActive(int nId, bool nChongZhu, out bool leftActive, out bool rightActive)
    {
        leftActive = false;
        rightActive = false;
        Tab_ArtifactBase dataById = DataInstance<Tab_ArtifactBase>.Instance.GetDataById(nId);
        if (dataById == null)
        {
            return;
        }
        Tab_ArtifactBase ladderBeginData = Utils.GetLadderBeginData();
        List<Tab_ArtifactBase> listData = DataInstance<Tab_ArtifactBase>.Instance.ListData;
        for (int i = 0; i < listData.Count; i++)
        {
            if (ladderBeginData == null || ladderBeginData.Class != listData[i].Class || listData[i].Index <= ladderBeginData.Index)
            {
                if (listData[i].Class == dataById.Class)
                {
                    if (listData[i].Id < dataById.Id)
                    {
                        leftActive = true;
                    }
                    else if (listData[i].Id > dataById.Id)
                    {
                        rightActive = true;
                    }
                }
                if (leftActive && rightActive)
                {
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Reads the first Tab_Ladder row and takes DIdShenQi in odd months and SIdShenQi in even ones,
    /// by server date. Returns null when that row is null or the id has no artifact row.
    /// </summary>
    public static Tab_ArtifactBase GetLadderBeginData()
    {
        int nExceptedId = 0;
        int month = ServerTimeHelper.GetCurDateTime().Month;
        Tab_Ladder tab_Ladder = DataInstance<Tab_Ladder>.Instance.ListData[0];
        if (tab_Ladder == null)
        {
            return null;
        }
        if (month % 2 == 1)
        {
            nExceptedId = tab_Ladder.DIdShenQi;
        }
        else
        {
            nExceptedId = tab_Ladder.SIdShenQi;
        }
        return DataInstance<Tab_ArtifactBase>.Instance.GetDataById(nExceptedId);
    }

    /// <summary>
    /// ConditionType 1 checks player level, 2 checks YuanShen level and 3 needs both; other types
    /// and a null config give false.
    /// </summary>
    public static bool IsTowerConditionLevel(Tab_CopySceneTower config)
    {
        if (config == null)
        {
            return false;
        }
        bool flag = GameManager.gameManager.PlayerDataPool.AttrData.Level >= config.LevelLimit;
        bool flag2 = GameManager.gameManager.PlayerDataPool.YuanShenData.YuanShenLevel >= config.YuanShenLevelLimit;
        switch (config.ConditionType)
        {
            case 1:
                return flag;
            case 2:
                return flag2;
            case 3:
                return flag && flag2;
            default:
                return false;
        }
    }

    /// <summary>
    /// True when the tower table for this player level has an entry under key 1, or one under key 3
    /// whose YuanShenLevelLimit the current YuanShen level meets. ShowTowerRedPointByYuanShenLevel
    /// is the mirror: it fixes the YuanShen level and checks player level.
    /// </summary>
    public static bool ShowTowerRedPointByLevel(int level)
    {
        int yuanShenLevel = GameManager.gameManager.PlayerDataPool.YuanShenData.YuanShenLevel;
        Dictionary<int, Tab_CopySceneTower> dictionary;
        if (DataOpt.CSTDataLst.TryGetValue(level, out dictionary))
        {
            if (dictionary.ContainsKey(1))
            {
                return true;
            }
            Tab_CopySceneTower tab_CopySceneTower;
            if (dictionary.TryGetValue(3, out tab_CopySceneTower) && yuanShenLevel >= tab_CopySceneTower.YuanShenLevelLimit)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns true at the first row with this exact YuanShenLevelLimit that has ConditionType 2,
    /// or ConditionType 3 with the player's level at its LevelLimit.
    /// </summary>
    public static bool ShowTowerRedPointByYuanShenLevel(int yuanshenLevel)
    {
        int level = GameManager.gameManager.PlayerDataPool.AttrData.Level;
        List<Tab_CopySceneTower> listData = DataInstance<Tab_CopySceneTower>.Instance.ListData;
        for (int i = 0; i < listData.Count; i++)
        {
            Tab_CopySceneTower tab_CopySceneTower = listData[i];
            if (tab_CopySceneTower.YuanShenLevelLimit == yuanshenLevel)
            {
                if (tab_CopySceneTower.ConditionType == 2)
                {
                    return true;
                }
                if (tab_CopySceneTower.ConditionType == 3 && level >= tab_CopySceneTower.LevelLimit)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Looks up dictionary id 1667063 + nLevel for positive levels and a separate string for 0;
    /// negative levels give empty text. bRmoveJie drops the text's final character.
    /// </summary>
    public static string GetStepName(int nLevel, bool bRmoveJie = false)
    {
        string text = string.Empty;
        if (nLevel > 0)
        {
            text = StrDictionary.GetClientDictionaryString(1667063 + nLevel, new object[0]);
        }
        else if (nLevel == 0)
        {
            text = StrDictionary.GetClientDictionaryString(2003020, new object[0]);
        }
        if (bRmoveJie)
        {
            text = text.Substring(0, text.Length - 1);
        }
        return text;
    }

    /// <summary>
    /// With default currency "CNY" the label is the currency code followed by Price / 100.
    /// Otherwise it is "$" followed by PriceUS / 100f, so 499 shows 4.99.
    /// </summary>
    public static string GetDefaltPricesDesc(Tab_RMB vRmb)
    {
        if (GfxEventHandler.Defaultcurrency == "CNY")
        {
            return GfxEventHandler.Defaultcurrency + (vRmb.Price / 100).ToString();
        }
        return "$" + (vRmb.PriceUS / 100f);
    }

    /// <summary>
    /// True when the loading window's current scene id is in config 63001's comma-separated list.
    /// Non-numeric entries are skipped by TryParse, and the list is parsed on every call, not
    /// cached.
    /// </summary>
    public static bool IsInKuaFu()
    {
        int curSceneId = LoadingWindow.CurSceneId;
        Tab_ClientConfig dataById = DataInstance<Tab_ClientConfig>.Instance.GetDataById(63001);
        if (dataById != null)
        {
            string[] array = dataById.StringParam.Split(new char[]
            {
                ','
            });
            foreach (string value in array)
            {
                int num;
                if (int.TryParse(value, out num) && num == curSceneId)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Refused with a tip while IsInKuaFu is true. Otherwise DotUtil.RechargeDot runs, and the
    /// Tab_RMB row, if found, replaces platformProductId. When DaiJinCount reaches a positive
    /// IsCanVoucherUse and useeSDK is false, window 864 opens and payment happens only in its
    /// callback on iOS with IsUseVoucher set. Otherwise the throttle and rebate below apply before
    /// ChanConnector.Pay.
    /// </summary>
    public static void Pay(string productName, int nProductId, int nProductCount, int nPrice, string productDesc, int nLeftCoinCount, string roleId, int nRoleLevel, string roleName, string serverId, string serverName, string vipLevel, string platformProductId, int shopId, string productQuantity, bool useeSDK = false)
    {
        if (Utils.IsInKuaFu())
        {
            MessageTipManager.ShowTips(60000720, new object[0]);
            return;
        }
        // The dot is recorded before the row lookup, so an id without a Tab_RMB row is still
        // counted.
        DotUtil.Inst.RechargeDot(nProductId);
        Tab_RMB rmb = DataInstance<Tab_RMB>.Instance.GetDataById(nProductId);
        if (rmb != null)
        {
            platformProductId = rmb.PlatformProductId;
        }
        if (rmb == null)
        {
            return;
        }
        bool flag = Utils.DaiJinCount() >= rmb.IsCanVoucherUse && rmb.IsCanVoucherUse > 0 && !useeSDK;
        Debug.Log(string.Format("### BeginPay UseDaijin:{0}", flag));
        LogModule.DebugLog("====Pay======" + nProductId);
        int price = rmb.PriceSDK;
        if (flag)
        {
            // This path neither checks nor sets nextPayTime and sends PriceSDK without the rebate.
            UIManager.ShowUI(864, delegate(bool bSucc, object[] param)
            {
                CEventManager.Instance.FireEvent<Tab_RMB>(EEventType.Event_TraditionalPayTipUpdate, rmb, null);
                if (EnvUtils.IsUNITY_IOS() && GameManager.gameManager.IsUseVoucher)
                {
                    ChanConnector.Pay(productName, nProductId, nProductCount, price, productDesc, nLeftCoinCount, roleId, nRoleLevel, roleName, serverId, serverName, vipLevel, platformProductId, shopId, productQuantity);
                }
            }, new object[0]);
        }
        else
        {
            // Direct payments are limited to one per two seconds of Time.time. The stamp is set
            // before the SDK call, whatever that call's outcome.
            if (Time.time < Utils.nextPayTime)
            {
                MessageTipManager.ShowTips(711002, new object[0]);
                return;
            }
            Utils.nextPayTime = Time.time + 2f;
            if (GameManager.Instance.RebateRate > 0f)
            {
                // PriceSDK 600 with RebateRate 0.8 sends 480; a rate of 0 or below leaves the
                // price as is.
                price = Mathf.RoundToInt(price * GameManager.Instance.RebateRate);
            }
            Debug.LogError(string.Format("##PAY  {0} PriceSDK:{1} PlatformProductId:{2} price:{3} RebateRate:{4} IsXSB:{5}", new object[]
            {
                rmb.ID,
                rmb.PriceSDK,
                platformProductId,
                price,
                GameManager.Instance.RebateRate,
                Utils.IsXSB()
            }));
            ChanConnector.Pay(productName, nProductId, nProductCount, price, productDesc, nLeftCoinCount, roleId, nRoleLevel, roleName, serverId, serverName, vipLevel, platformProductId, shopId, productQuantity);
        }
    }

    /// <summary>
    /// Calls EnvUtils.IsXSB by reflection. If no public static method of that name exists, or it
    /// returns null, the result is false; a non-bool return throws at the cast. The other
    /// reflection-read flags below follow this pattern with their own method names.
    /// </summary>
    public static bool IsXSB()
    {
        bool result = false;
        System.Reflection.MethodInfo method = typeof(EnvUtils).GetMethod("IsXSB", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
        if (null != method)
        {
            object obj = method.Invoke(null, null);
            if (obj != null)
            {
                result = (bool)obj;
            }
        }
        return result;
    }

    /// <summary>
    /// Reports whether an RMB item can still be bought, with MaxNum as the limit and NowNum as the
    /// count used. For types 1, 2 and 3 (daily, weekly, monthly) the count is the mission value's
    /// last two digits. It applies only while num / 100 equals CheckRefreshTime's stamp; otherwise
    /// NowNum stays 0 and buying is allowed. Types 4 and 5 use the value itself. A negative MDId
    /// refuses.
    /// </summary>
    public static bool CanRMBBuyItemByRefresh(Tab_RMB vCurRMB, out int MaxNum, out int NowNum, out int RefreshType)
    {
        bool result = true;
        int num = -1;
        int num2 = -1;
        RefreshType = vCurRMB.RefreshType;
        MaxNum = 0;
        NowNum = 0;
        switch (vCurRMB.RefreshType)
        {
            case 1:
                if (vCurRMB.MDId < 0)
                {
                    result = false;
                    return result;
                }
                MaxNum = vCurRMB.LimitValue;
                num = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vCurRMB.MDId);
                num2 = TimeCheckHelp.CheckRefreshTime(num / 1000, ERefreshType.Daily);
                if (num / 100 == num2)
                {
                    NowNum = num % 100;
                    if (num % 100 >= vCurRMB.LimitValue)
                    {
                        result = false;
                    }
                }
                break;
            case 2:
                if (vCurRMB.MDId < 0)
                {
                    result = false;
                    return result;
                }
                MaxNum = vCurRMB.LimitValue;
                num = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vCurRMB.MDId);
                num2 = TimeCheckHelp.CheckRefreshTime(num / 1000, ERefreshType.Weekly);
                if (num / 100 == num2)
                {
                    NowNum = num % 100;
                    if (num % 100 >= vCurRMB.LimitValue)
                    {
                        result = false;
                    }
                }
                break;
            case 3:
                if (vCurRMB.MDId < 0)
                {
                    result = false;
                    return result;
                }
                MaxNum = vCurRMB.LimitValue;
                num = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vCurRMB.MDId);
                num2 = TimeCheckHelp.CheckRefreshTime(num / 1000, ERefreshType.Month);
                if (num / 100 == num2)
                {
                    NowNum = num % 100;
                    if (num % 100 >= vCurRMB.LimitValue)
                    {
                        result = false;
                    }
                }
                break;
            case 4:
            case 5:
                if (vCurRMB.MDId < 0)
                {
                    result = false;
                    return result;
                }
                MaxNum = vCurRMB.LimitValue;
                num = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vCurRMB.MDId);
                NowNum = num;
                if (num >= vCurRMB.LimitValue)
                {
                    result = false;
                }
                break;
        }
        return result;
    }

    /// <summary>
    /// Queries the same EnvUtils method as IsLyBTX7.
    /// </summary>
    public static bool IsLyX7()
    {
        bool result = false;
        System.Reflection.MethodInfo method = typeof(EnvUtils).GetMethod("IsLyBTX7", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
        if (null != method)
        {
            object obj = method.Invoke(null, null);
            if (obj != null)
            {
                result = (bool)obj;
            }
        }
        return result;
    }

    /// <summary>
    /// Returns the backpack count of the item named by config 16610's Param; Pay compares it with
    /// IsCanVoucherUse. Either row missing gives 0.
    /// </summary>
    public static int DaiJinCount()
    {
        int result = 0;
        Tab_ClientConfig dataById = DataInstance<Tab_ClientConfig>.Instance.GetDataById(16610);
        if (dataById != null)
        {
            Tab_CommonItem dataById2 = DataInstance<Tab_CommonItem>.Instance.GetDataById(dataById.Param);
            if (dataById2 != null)
            {
                result = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(dataById2.Id);
            }
        }
        return result;
    }

    /// <summary>
    /// Loads the unit and suffix strings. Call it once StrDictionary is ready and before any time
    /// or big-number formatter; until then those fields are null. Calling it again reloads them.
    /// </summary>
    public static void InitCommonStr()
    {
        Utils.Ji = StrDictionary.GetClientDictionaryString(1662039);
        Utils.Day = StrDictionary.GetClientDictionaryString(1667001);
        Utils.Hour = StrDictionary.GetClientDictionaryString(1667025);
        Utils.Hour2 = StrDictionary.GetClientDictionaryString(1667002);
        Utils.Minute = StrDictionary.GetClientDictionaryString(1667026);
        Utils.Minute2 = StrDictionary.GetClientDictionaryString(1667003);
        Utils.Second = StrDictionary.GetClientDictionaryString(1667105);
        Utils.YiYi = StrDictionary.GetClientDictionaryString(2003282);
        Utils.WanYi = StrDictionary.GetClientDictionaryString(2003283);
        Utils.Yi = StrDictionary.GetClientDictionaryString(2003284);
        Utils.Wan = StrDictionary.GetClientDictionaryString(2003285);
        Utils.QianWan = StrDictionary.GetClientDictionaryString(2003286);
        Utils.Qian = StrDictionary.GetClientDictionaryString(2003288);
        Utils.BaiWan = StrDictionary.GetClientDictionaryString(2003289);
        Utils.ShiYi = StrDictionary.GetClientDictionaryString(2003290);
    }

    /// <summary>
    /// Makes the grid show exactly vCount items, reusing children in order and instantiating vGo
    /// under the grid for the rest. With 3 children and vCount 5, children 0 to 2 are reused and
    /// two are created; with vCount 1, child 0 shows and 1 to 2 hide. Hidden children are renamed
    /// "-1". The grid is repositioned and the scroll view reset.
    /// </summary>
    public static void FillListInfo(int vCount, GameObject vGo, UIGrid vGrid, UIScrollView vSV)
    {
        GameObject gameObject = null;
        Transform transform = vGrid.transform;
        for (int i = 0; i < vCount; i++)
        {
            if (i < transform.childCount)
            {
                gameObject = transform.GetChild(i).gameObject;
            }
            if (gameObject == null)
            {
                gameObject = UnityEngine.Object.Instantiate(vGo, transform);
            }
            gameObject.SetActive(true);
            // Reset each pass; without it, past the existing children the previous item would be
            // reactivated again instead of a new one being created. Instantiating with a parent
            // appends the child, keeping indices in step.
            gameObject = null;
        }
        for (int j = vCount; j < transform.childCount; j++)
        {
            Transform child = transform.GetChild(j);
            child.gameObject.SetActive(false);
            child.name = "-1";
        }
        vGrid.Reposition();
        vSV.ResetPosition();
    }

    /// <summary>
    /// Maps the tag to an IapGift type from 13 to 18 and takes the first row of that type and its
    /// first RMB id. It reports bought when that product's mission data is positive, and false when
    /// no row matches or the RMB row is missing.
    /// </summary>
    public static bool IsTeQuanBought(EPrivilegeTagType ePt)
    {
        int num = 0;
        switch (ePt)
        {
            case EPrivilegeTagType.QiangHua:
                num = 13;
                break;
            case EPrivilegeTagType.XiLian:
                num = 14;
                break;
            case EPrivilegeTagType.ShenBing:
                num = 15;
                break;
            case EPrivilegeTagType.BaoShi:
                num = 16;
                break;
            case EPrivilegeTagType.ShenPu:
                num = 17;
                break;
            case EPrivilegeTagType.LingBao:
                num = 18;
                break;
        }
        Tab_IapGift2 tab_IapGift = null;
        List<Tab_IapGift2> listData = DataInstance<Tab_IapGift2>.Instance.ListData;
        for (int i = 0; i < listData.Count; i++)
        {
            Tab_IapGift2 tab_IapGift2 = listData[i];
            if (tab_IapGift2.Type == num)
            {
                tab_IapGift = tab_IapGift2;
                break;
            }
        }
        if (tab_IapGift == null)
        {
            return false;
        }
        Tab_RMB dataById = DataInstance<Tab_RMB>.Instance.GetDataById(tab_IapGift.RmbIdList[0]);
        return dataById != null && GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)dataById.MDId) > 0;
    }

    /// <summary>
    /// Boosts only HpMax, PMAttack, PMDefence and StarSoulAttack, and only once the privilege is
    /// bought: QiangHua by 15%, ShenPu and LingBao by 20%, the rest by 10%. The result is
    /// truncated, so 999 with 10% is 1098.9, returned as 1098.
    /// </summary>
    public static int GetTeQuanAttrValue(EPropertyType property, int value, EPrivilegeTagType ept)
    {
        if ((property == EPropertyType.EProperty_HpMax || property == EPropertyType.EProperty_PMAttack || property == EPropertyType.EProperty_PMDefence || property == EPropertyType.EProperty_StarSoulAttack) && Utils.IsTeQuanBought(ept))
        {
            float num = 1.1f;
            if (ept == EPrivilegeTagType.BaoShi)
            {
                num = 1.1f;
            }
            else if (ept == EPrivilegeTagType.QiangHua)
            {
                num = 1.15f;
            }
            else if (ept == EPrivilegeTagType.ShenBing)
            {
                num = 1.1f;
            }
            else if (ept == EPrivilegeTagType.ShenPu)
            {
                num = 1.2f;
            }
            else if (ept == EPrivilegeTagType.LingBao)
            {
                num = 1.2f;
            }
            return (int)((float)value * num);
        }
        return value;
    }

    /// <summary>
    /// True if EnvUtils.IsLyBT, IsLyBT1Y or IsLyBTX7 reports true; they are checked in that order,
    /// stopping at the first true.
    /// </summary>
    public static bool IsLyBT()
    {
        bool flag = false;
        System.Reflection.MethodInfo method = typeof(EnvUtils).GetMethod("IsLyBT", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
        if (null != method)
        {
            object obj = method.Invoke(null, null);
            if (obj != null)
            {
                flag = (bool)obj;
            }
        }
        if (!flag)
        {
            flag = Utils.IsLyBT1Y();
        }
        if (!flag)
        {
            flag = Utils.IsLyBTX7();
        }
        return flag;
    }

    public static bool IsLyBT1Y()
    {
        bool result = false;
        System.Reflection.MethodInfo method = typeof(EnvUtils).GetMethod("IsLyBT1Y", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
        if (null != method)
        {
            object obj = method.Invoke(null, null);
            if (obj != null)
            {
                result = (bool)obj;
            }
        }
        return result;
    }

    public static bool IsLyBTX7()
    {
        bool result = false;
        System.Reflection.MethodInfo method = typeof(EnvUtils).GetMethod("IsLyBTX7", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
        if (null != method)
        {
            object obj = method.Invoke(null, null);
            if (obj != null)
            {
                result = (bool)obj;
            }
        }
        return result;
    }

    public static bool IsLyBTGO()
    {
        bool result = false;
        System.Reflection.MethodInfo method = typeof(EnvUtils).GetMethod("IsLyBTGO", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
        if (null != method)
        {
            object obj = method.Invoke(null, null);
            if (obj != null)
            {
                result = (bool)obj;
            }
        }
        return result;
    }

    public static bool IsLySZCX()
    {
        bool result = false;
        System.Reflection.MethodInfo method = typeof(EnvUtils).GetMethod("IsLySZCX", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
        if (null != method)
        {
            object obj = method.Invoke(null, null);
            if (obj != null)
            {
                result = (bool)obj;
            }
        }
        return result;
    }

    public static bool IsLyManDi()
    {
        bool result = false;
        System.Reflection.MethodInfo method = typeof(EnvUtils).GetMethod("IsLyManDi", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
        if (null != method)
        {
            object obj = method.Invoke(null, null);
            if (obj != null)
            {
                result = (bool)obj;
            }
        }
        return result;
    }

    public static string GetCDNURL()
    {
        return URLConfig.Instance.GetCDNURL();
    }

    /// <summary>
    /// Reads the same EnvUtils method as IsLySZCX, so both return the same value.
    /// </summary>
    public static bool CanVisitCDN()
    {
        bool result = false;
        System.Reflection.MethodInfo method = typeof(EnvUtils).GetMethod("IsLySZCX", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
        if (null != method)
        {
            object obj = method.Invoke(null, null);
            if (obj != null)
            {
                result = (bool)obj;
            }
        }
        return result;
    }

    public static bool IsCollectDataTb()
    {
        bool result = false;
        System.Reflection.MethodInfo method = typeof(EnvUtils).GetMethod("IsCollectDataTb", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
        if (null != method)
        {
            object obj = method.Invoke(null, null);
            if (obj != null)
            {
                result = (bool)obj;
            }
        }
        return result;
    }

    public static bool IsCollectLostData()
    {
        bool result = false;
        System.Reflection.MethodInfo method = typeof(EnvUtils).GetMethod("IsCollectLostData", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
        if (null != method)
        {
            object obj = method.Invoke(null, null);
            if (obj != null)
            {
                result = (bool)obj;
            }
        }
        return result;
    }

    public static bool IsCollectEditorRes()
    {
        bool result = false;
        System.Reflection.MethodInfo method = typeof(EnvUtils).GetMethod("IsCollectEditorRes", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
        if (null != method)
        {
            object obj = method.Invoke(null, null);
            if (obj != null)
            {
                result = (bool)obj;
            }
        }
        return result;
    }

    /// <summary>
    /// Returns false without reflection outside development builds and the editor. There it reads
    /// GfxLogicBrige.IsShowDisLog the way the EnvUtils flags are read.
    /// </summary>
    public static bool IsShowDisLog()
    {
        if (!EnvUtils.IsDEVELOPMENT_BUILD() && !EnvUtils.IsUnity_Editor())
        {
            return false;
        }
        bool result = false;
        System.Reflection.MethodInfo method = typeof(GfxLogicBrige).GetMethod("IsShowDisLog", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
        if (null != method)
        {
            object obj = method.Invoke(null, null);
            if (obj != null)
            {
                result = (bool)obj;
            }
        }
        return result;
    }

    /// <summary>
    /// Has no effect when the active scene has no fake-object camera.
    /// </summary>
    public static void SetFakeObjCameraAllowHDR(bool isShow)
    {
        if (GameManager.gameManager.ActiveScene.FakeObjCam != null)
        {
            GameManager.gameManager.ActiveScene.FakeObjCam.allowHDR = isShow;
        }
    }

    /// <summary>
    /// Finds "Camera" under the "ModelBg" sibling of the fake-object root and points it at
    /// GameManager's FakeTexture on every call. Returns null when either child or the Camera
    /// component is missing.
    /// </summary>
    public static Camera GetModelPlaneCamera()
    {
        Transform transform = GameManager.gameManager.ActiveScene.FakeObjTrans.transform.parent.Find("ModelBg");
        if (transform == null)
        {
            return null;
        }
        Transform transform2 = transform.transform.Find("Camera");
        if (transform2 == null)
        {
            return null;
        }
        Camera component = transform2.gameObject.GetComponent<Camera>();
        if (component != null)
        {
            component.targetTexture = GameManager.gameManager.FakeTexture;
            return component;
        }
        return null;
    }

    /// <summary>
    /// The change-job row id is MenPai rounded down to tens plus value, so MenPai 20 and value 3
    /// give 23. Without a row, value itself is returned as text.
    /// </summary>
    public static string GetAdvancedNameByChangeJob(int value)
    {
        int menPai = GameManager.gameManager.PlayerDataPool.AttrData.MenPai;
        int id = menPai / 10 * 10 + value;
        Tab_ChangeJobBase dataById = DataInstance<Tab_ChangeJobBase>.Instance.GetDataById(id);
        if (dataById != null)
        {
            return dataById.AdvancedName;
        }
        return value.ToString();
    }

    /// <summary>
    /// Only objects carrying a Renderer, inactive ones included, get the layer; objects without one
    /// keep theirs, including the root.
    /// </summary>
    public static void SetLayer(GameObject root, int layer)
    {
        Renderer[] componentsInChildren = root.GetComponentsInChildren<Renderer>(true);
        for (int i = 0; i < componentsInChildren.Length; i++)
        {
            componentsInChildren[i].gameObject.layer = layer;
        }
    }

    /// <summary>
    /// Disposes obj if it is IDisposable and takes a ComponentBase off the three timer lists. It
    /// then sets every reference-type instance field to null, except strings. Value-type and string
    /// fields keep their values. GetFields on the runtime type includes inherited public fields but
    /// not private ones declared on base classes, so those stay set.
    /// </summary>
    public static void SetFieldsToNull(object obj)
    {
        if (obj == null)
        {
            throw new ArgumentNullException("obj");
        }
        System.Reflection.FieldInfo[] fields = obj.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
        IDisposable disposable = obj as IDisposable;
        if (disposable != null)
        {
            disposable.Dispose();
        }
        ComponentBase componentBase = obj as ComponentBase;
        if (componentBase != null)
        {
            TimerManager.Inst.RemoveUpdateTimer(UpdateTimerType.OneThousand, componentBase);
            TimerManager.Inst.RemoveUpdateTimer(UpdateTimerType.NotTimer, componentBase);
            TimerManager.Inst.RemoveUpdateTimer(UpdateTimerType.FRAME, componentBase);
        }
        for (int i = 0; i < fields.Length; i++)
        {
            System.Reflection.FieldInfo fieldInfo = fields[i];
            if (!fieldInfo.FieldType.IsValueType)
            {
                if (!(fieldInfo.FieldType == typeof(string)))
                {
                    fieldInfo.SetValue(obj, null);
                }
            }
        }
    }

    /// <summary>
    /// Looks up cached product info by the row's PlatformProductId; returns null when absent.
    /// </summary>
    public static ProductInfoData GetProductInfoDataByRMBTab(Tab_RMB tab_RMB)
    {
        ProductInfoData result = null;
        GameManager.gameManager.PlayerDataPool.ProductInfoData.TryGetValue(tab_RMB.PlatformProductId, out result);
        return result;
    }

    /// <summary>
    /// Collects the mission-data ids of every RMB product linked from a VIP power row, skipping -1
    /// links and missing RMB rows; duplicates are kept.
    /// </summary>
    public static List<int> GetCanBuyVIPCardMDList()
    {
        List<int> list = new List<int>();
        List<int> list2 = new List<int>();
        List<Tab_VIPPower> listData = DataInstance<Tab_VIPPower>.Instance.ListData;
        for (int i = 0; i < listData.Count; i++)
        {
            if (listData[i].RMBID != -1)
            {
                list2.Add(listData[i].RMBID);
            }
        }
        Tab_RMB tab_RMB = null;
        for (int j = 0; j < list2.Count; j++)
        {
            tab_RMB = DataInstance<Tab_RMB>.Instance.GetDataById(list2[j]);
            if (tab_RMB != null)
            {
                list.Add(tab_RMB.MDId);
            }
        }
        return list;
    }

    /// <summary>
    /// Row ids are grouped by hundreds, so Id / 100 gives the type (301 and 302 belong to type 3).
    /// Returns the ShowLevel of the last matching row that sets one, or 0 when none does.
    /// </summary>
    public static int GetConGiftShowLevel(EConPurchaseType type)
    {
        int result = 0;
        List<Tab_ContinuousGiftBags> listData = DataInstance<Tab_ContinuousGiftBags>.Instance.ListData;
        for (int i = 0; i < listData.Count; i++)
        {
            if (listData[i].Id / 100 == (int)type && listData[i].ShowLevel != -1)
            {
                result = listData[i].ShowLevel;
            }
        }
        return result;
    }

    /// <summary>
    /// Collects, in table order, the mission-data ids of RMB products referenced by
    /// operation-activity gift rows.
    /// </summary>
    public static List<int> GetFirstRechargeMDList()
    {
        List<int> list = new List<int>();
        List<Tab_OperationActivityGift> listData = DataInstance<Tab_OperationActivityGift>.Instance.ListData;
        Tab_RMB tab_RMB = null;
        for (int i = 0; i < listData.Count; i++)
        {
            if (listData[i].RMBID != -1)
            {
                tab_RMB = DataInstance<Tab_RMB>.Instance.GetDataById(listData[i].RMBID);
                if (tab_RMB != null)
                {
                    list.Add(tab_RMB.MDId);
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Opens the UI named in the type's header row, id vTypeIndex * 100 (type 3 reads row 300). It
    /// fires the update event with the type once the UI reports back; without a row nothing opens.
    /// </summary>
    public static void GoToConPurchaseUI(int vTypeIndex)
    {
        Tab_ContinuousGiftBags dataById = DataInstance<Tab_ContinuousGiftBags>.Instance.GetDataById(vTypeIndex * 100);
        if (dataById != null)
        {
            UIManager.ShowUI(dataById.UiInfoId, delegate(bool bSucc, object[] param)
            {
                CEventManager.Instance.FireEvent<int>(EEventType.Event_ConPurchaseUpdate, vTypeIndex, null);
            }, new object[0]);
        }
    }

    /// <summary>
    /// EndSample checks the same flag, so begin and end calls stay paired as long as IsuseProfiler
    /// does not change between them.
    /// </summary>
    public static void BeginSample(string tName)
    {
        if (!GameManager.IsuseProfiler)
        {
            return;
        }
        ProfilerUtil.BeginSample(tName);
    }

    public static void EndSample()
    {
        if (!GameManager.IsuseProfiler)
        {
            return;
        }
        ProfilerUtil.EndSample();
    }

    public static void GCCollect()
    {
    }

    /// <summary>
    /// True once total recharge reaches config 2800's Param; false when that row is missing.
    /// </summary>
    public static bool CanShowGiftBox()
    {
        int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMD_TotalRMBRechargeMoney);
        Tab_ClientConfig dataById = DataInstance<Tab_ClientConfig>.Instance.GetDataById(2800);
        return dataById != null && missionDataById >= dataById.Param;
    }

    public static bool IsTiShenFu()
    {
        return GameManager.IsTiShenFu;
    }

    public static bool IsFuncTmpClose()
    {
        return false;
    }

    public static bool IsNewTiShen()
    {
        return false;
    }

    public static bool IsCustomTiShen()
    {
        return false;
    }

    /// <summary>
    /// Returns the same flag as IsTiShenFu.
    /// </summary>
    public static bool IsNewTiShen3()
    {
        return IsTiShenFu();
    }

    public static bool IsEncryAB()
    {
        bool result = false;
        System.Reflection.MethodInfo method = typeof(EnvUtils).GetMethod("IsEncryAB", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
        if (null != method)
        {
            object obj = method.Invoke(null, null);
            if (obj != null)
            {
                result = (bool)obj;
            }
        }
        return result;
    }

    public static bool IsU1GameQk()
    {
        bool result = false;
        System.Reflection.MethodInfo method = typeof(EnvUtils).GetMethod("IsU1GameQk", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
        if (null != method)
        {
            object obj = method.Invoke(null, null);
            if (obj != null)
            {
                result = (bool)obj;
            }
        }
        return result;
    }

    public static bool IsObfucateCode()
    {
        bool result = false;
        System.Reflection.MethodInfo method = typeof(EnvUtils).GetMethod("IsObfucateCode", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
        if (null != method)
        {
            object obj = method.Invoke(null, null);
            if (obj != null)
            {
                result = (bool)obj;
            }
        }
        return result;
    }

    /// <summary>
    /// Sets the preference to show the reporter on start, then invokes EnvUtils.CreateReporter
    /// through reflection when that method exists.
    /// </summary>
    public static void CreateReporter()
    {
        PlayerPreferenceData.ShowReporterOnStart = true;
        System.Reflection.MethodInfo method = typeof(EnvUtils).GetMethod("CreateReporter", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
        if (null != method)
        {
            object obj = method.Invoke(null, null);
            if (obj != null)
            {
                bool result = (bool)obj;
            }
        }
    }

    /// <summary>
    /// True for both Chinese scripts only.
    /// </summary>
    public static bool IsUseChineseRes()
    {
        return LanguageMgr.mCurLang == LANGUAGE.LANG_CHINESE_TRADITIONAL ||
               LanguageMgr.mCurLang == LANGUAGE.LANG_CHINESE_SIMPLIFIED;
    }

    /// <summary>
    /// Requires GfxLogicBrige.IsUse2UI as well as a non-Chinese language; IsNotChinese returns
    /// exactly this.
    /// </summary>
    public static bool IsUseEnglishRes()
    {
        return GfxLogicBrige.IsUse2UI && !Utils.IsUseChineseRes();
    }

    public enum EItemShowType
    {
        SystemActivity = 2,
        MarketBase = 1600,
    }
}
