using Shark;

public class StrDictionary
{
    public static string GetClientDictionaryString(int id, params object[] args)
    {
        var row = DataInstance<Tab_StrDictionary>.Instance.GetDataById(id);
        if (row == null)
        {
            LogModule.WarningLog("StrDictionary: no string " + id);
            return "";
        }
        return args.Length > 0 ? string.Format(row.StrDictionary, args) : row.StrDictionary;
    }

    // "#{id}" names a row; other text is shown as it is
    public static string GetClientDictionaryString(string text)
    {
        int id;
        if (text.StartsWith("#{") && text.EndsWith("}") && int.TryParse(text.Substring(2, text.Length - 3), out id))
        {
            return GetClientDictionaryString(id);
        }
        return text;
    }

    // a string that may name the player: {0} the role name, {1} the sex
    public static string GetClientDictionaryString_WithNameSex(int id)
    {
        PlayerData data = GameManager.gameManager.PlayerDataPool;
        return GetClientDictionaryString(id, data.MainPlayerBaseAttr.RoleName, data.AttrData.Sex);
    }
}
