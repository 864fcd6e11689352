/*
 * Replaces the player's active mount list with the one a GC_SYNC_MOUNT message carries; any other
 * message is ignored.
 */
using Shark;

// the mounts the player has activated
public class GC_SYNC_MOUNTHandler
{
    public static void Execute(object msg)
    {
        GC_SYNC_MOUNT data = msg as GC_SYNC_MOUNT;
        if (data == null)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.PetData.ActiveMountList = data.MountIdList;
    }
}
