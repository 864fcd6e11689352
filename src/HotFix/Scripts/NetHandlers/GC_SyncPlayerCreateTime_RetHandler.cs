/*
 * Stores the player creation time parsed from the message string and sends the role selected SDK
 * event.
 */
using Shark;
using UnityEngine;

public class GC_SyncPlayerCreateTime_RetHandler
{
	public static void Execute(object msg)
	{
		GC_SyncPlayerCreateTime gC_SyncPlayerCreateTime = msg as GC_SyncPlayerCreateTime;
		if (gC_SyncPlayerCreateTime != null)
		{
			long result = 0L;
			// A string that fails to parse leaves the previous value in place, while "12345"
			// stores 12345. The SDK event fires either way.
			if (long.TryParse(gC_SyncPlayerCreateTime.PlayerCreateTime, out result))
			{
				GameManager.gameManager.PlayerDataPool.PlayerCreateTime = result;
			}
			SdkEvent.Dot("EVENT_SELECT_ROLE_SUCCESS");
		}
	}

	public GC_SyncPlayerCreateTime_RetHandler()
	{
	}
}
