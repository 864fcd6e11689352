// the game's analytics points, reported through the channel SDK
public class DotUtil
{
    static DotUtil s_Inst;
    /// <summary>
    /// Created on first use and shared. Each method below sends its own name as the event key and
    /// its number as the value, with an empty third argument.
    /// </summary>
    public static DotUtil Inst
    {
        get { return s_Inst ?? (s_Inst = new DotUtil()); }
    }

    public void ScreenDot(UnityEngine.Vector3 screenPos)
    {
        // Fractions are cut off, so a position of (120.7, 48.2) is sent as "120,48".
        ChanConnector.CustomizedEvent("ScreenDot", (int)screenPos.x + "," + (int)screenPos.y, "");
    }

    public void SDKDot(int dotId)
    {
        ChanConnector.CustomizedEvent("SDKDot", dotId.ToString(), "");
    }

    public void TishenDot(int dotId)
    {
        ChanConnector.CustomizedEvent("TishenDot", dotId.ToString(), "");
    }

    public void RechargeDot(int productId)
    {
        ChanConnector.CustomizedEvent("RechargeDot", productId.ToString(), "");
    }

    public void Dot(int dotId)
    {
        ChanConnector.CustomizedEvent("Dot", dotId.ToString(), "");
    }
}
