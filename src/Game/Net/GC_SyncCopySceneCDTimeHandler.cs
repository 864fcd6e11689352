using System;
using Shark;

// a copy scene's cool-down end, in the server's seconds
public class GC_SyncCopySceneCDTimeHandler
{
    public static void Execute(object msg)
    {
        GC_SyncCopySceneCDTime data = msg as GC_SyncCopySceneCDTime;
        if (data == null)
        {
            return;
        }
        GameManager.gameManager.CopySceneCDTime[data.CopySceneId] = Utils.GetAnsiDateTime(data.CDTime).Ticks / TimeSpan.TicksPerMillisecond;
    }
}
