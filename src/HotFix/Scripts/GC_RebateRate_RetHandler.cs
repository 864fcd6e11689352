/*
 * Stores the message's rebate rate on GameManager.Instance and writes it to the debug log in
 * yellow rich text.
 */
using Shark;
using UnityEngine;

public class GC_RebateRate_RetHandler
{
	public static void Execute(object msg)
	{
		GC_RebateRate gC_RebateRate = msg as GC_RebateRate;
		if (gC_RebateRate != null)
		{
			GameManager.Instance.RebateRate = gC_RebateRate.RebateRate;
			LogModule.DebugLog(string.Format("<color=yellow>GC_RebateRate.RebateRate  {0}</color>", GameManager.Instance.RebateRate));
		}
	}

	public GC_RebateRate_RetHandler()
	{
	}
}
