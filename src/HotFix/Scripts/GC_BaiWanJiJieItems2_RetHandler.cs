/*
 * Replaces the contents of BaiWanGetItemList2 with the message's items. Clear followed by AddRange
 * keeps the same list object, and no event fires.
 */
using Shark;

public class GC_BaiWanJiJieItems2_RetHandler
{
	public static void Execute(object msg)
	{
		GC_BaiWanJiJieItems2 gC_BaiWanJiJieItems = msg as GC_BaiWanJiJieItems2;
		if (gC_BaiWanJiJieItems != null)
		{
			GameManager.gameManager.PlayerDataPool.BaiWanGetItemList2.Clear();
			GameManager.gameManager.PlayerDataPool.BaiWanGetItemList2.AddRange(gC_BaiWanJiJieItems.BaiWanJiJieItems);
		}
	}

	public GC_BaiWanJiJieItems2_RetHandler()
	{
	}
}
