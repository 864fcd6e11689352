public class GfxLogicBrige
{
    static GfxLogicBrige s_Instance;
    public static GfxLogicBrige Instance
    {
        get { return s_Instance ?? (s_Instance = new GfxLogicBrige()); }
    }

    public bool UseTcp = true;
}
