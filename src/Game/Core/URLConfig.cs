// the addresses the client uses
public class URLConfig
{
    static URLConfig s_Instance;
    public static URLConfig Instance
    {
        get { return s_Instance ?? (s_Instance = new URLConfig()); }
    }

    public string SvrLstURL = "/fwqlist.txt";

    /// <summary>
    /// The same base that UpdateUILogic prefixes to the config file names.
    /// </summary>
    public string GetCDNURL()
    {
        return UpdateUILogic.GetCDNURL();
    }
}
