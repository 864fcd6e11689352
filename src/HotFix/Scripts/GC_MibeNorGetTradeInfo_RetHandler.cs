/*
 * Logs the trade info reply and passes tradeInfo to ChanConnector.SetTradeInfo only when ret is 0.
 * A nonzero ret is logged and otherwise ignored.
 */
using Shark;
using UnityEngine;

public class GC_MibeNorGetTradeInfo_RetHandler
{
	public static void Execute(object msg)
	{
		GC_MibeNorGetTradeInfo_Ret gC_MibeNorGetTradeInfo_Ret = msg as GC_MibeNorGetTradeInfo_Ret;
		if (gC_MibeNorGetTradeInfo_Ret != null)
		{
            Debug.Log(string.Format("tgsw==GC_MibeNorGetTradeInfo_Ret== ret:{0}  tradeInfo:{1}",
                gC_MibeNorGetTradeInfo_Ret.ret, gC_MibeNorGetTradeInfo_Ret.tradeInfo));

            if (gC_MibeNorGetTradeInfo_Ret.ret == 0)
			{
				ChanConnector.SetTradeInfo(gC_MibeNorGetTradeInfo_Ret.tradeInfo);
			}
        }
	}

	public GC_MibeNorGetTradeInfo_RetHandler()
	{
	}
}
