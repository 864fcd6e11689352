/*
 * Replaces the contents of BaiWanGetItemList with the message's items, reusing the existing list
 * object. No refresh event is fired.
 */
using Shark;

public class GC_BaiWanJiJieItems_RetHandler
{
	public static void Execute(object msg)
	{
		GC_BaiWanJiJieItems gC_BaiWanJiJieItems = msg as GC_BaiWanJiJieItems;
		if (gC_BaiWanJiJieItems != null)
		{
			GameManager.gameManager.PlayerDataPool.BaiWanGetItemList.Clear();
			GameManager.gameManager.PlayerDataPool.BaiWanGetItemList.AddRange(gC_BaiWanJiJieItems.BaiWanJiJieItems);
		}
	}

	public GC_BaiWanJiJieItems_RetHandler()
	{
	}
}
