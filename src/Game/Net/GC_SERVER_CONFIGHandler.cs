/*
 * Copies a GC_SERVER_CONFIG message into the shared ServerConfig on GameManager. Each time field
 * goes through Utils.GetAnsiDateTime, while ids, levels and indexes are copied as they are. A
 * message of any other type is dropped and nothing changes.
 */
using Shark;

// the server's settings; its times are the server's seconds
public class GC_SERVER_CONFIGHandler
{
    public static void Execute(object msg)
    {
        GC_SERVER_CONFIG data = msg as GC_SERVER_CONFIG;
        if (data == null)
        {
            return;
        }
        ServerConfig cfg = GameManager.gameManager.ServerCfg;
        cfg.ServerOpenDate = Utils.GetAnsiDateTime(data.ServerOpenDate);
        cfg.TreasureHuntEndTime = Utils.GetAnsiDateTime(data.TreasureHuntEndTime);
        cfg.StarCraftEndTime = Utils.GetAnsiDateTime(data.StarCraftEndTime);
        cfg.ActivityPrayActivityId = data.ActivityPrayActivityId;
        cfg.ActivityPrayWorldLevel = data.ActivityPrayWorldLevel;
        cfg.DZGDrawActivityIndex = data.DZGDrawActivityIndex;
        cfg.XianShiQiangGouEndTime = Utils.GetAnsiDateTime(data.XianShiQiangGouEndTime);
        cfg.NewIapGiftId = data.NewIapGiftId;
        cfg.NewIapGiftEndTime = Utils.GetAnsiDateTime(data.NewIapGiftEndTime);
        // The event fires only after every field is set, so a listener never reads a half-updated
        // config.
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateIapGiftUI);
    }
}
