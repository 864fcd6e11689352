/*
 * Handles a server kick by logging the reason and running the disconnect action with it. This
 * happens only when the connection uses TCP.
 */
using Shark;

public class GC_KickMe_RetHandler
{
    public static void Execute(object msg)
    {
        GC_KickMe_Ret data = msg as GC_KickMe_Ret;
        if (data == null)
            return;

        // In non-TCP mode the kick is ignored entirely, with no log.
        if (GfxLogicBrige.Instance.UseTcp == false)
            return;

        LogModule.WarningLog("Kick Me:" + data.reason);
        NetWorkHelper.Instance.m_ActOnDisConnect.Invoke(data.reason);
    }
}
