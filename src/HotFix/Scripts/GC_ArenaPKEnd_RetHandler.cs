/*
 * On any GC_ArenaPKEnd_Ret, starts a coroutine that waits two seconds, closes all tip UIs and
 * opens UI 845.
 */
using System.Collections;
using Shark;
using UnityEngine;

public class GC_ArenaPKEnd_RetHandler
{
	public static void Execute(object msg)
	{
		if (msg is GC_ArenaPKEnd_Ret)
		{
			StartCoroutineManager.inst.StartCoroutine(AfterLadderEnd());
		}
	}

	private static IEnumerator AfterLadderEnd()
	{
		yield return new WaitForSeconds(2f);
		UIManager.CloseAllTipUI();
		UIManager.ShowUI(845);
	}
}
