/*
 * Shows treasure appraisal results on success. Reply items become pooled item and star lists, and
 * the result event delivers them to the result UI. If the UI is not open, the UI is opened first
 * and the event fires once it is shown.
 */
using System;
using System.Collections.Generic;
using Shark;
using Games.Item;

public class GC_JianBaoGe_RetHandler
{
    public static void Execute(object msg)
    {
        GC_JianBaoGe_Ret data = msg as GC_JianBaoGe_Ret;
        if (data == null)
        {
            return;
        }

        // Only a result of 1 does anything. Any other result is ignored silently.
        if (data.Result == 1)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_JianBaoGe);

            List<int> vStarNum = MyListPool<int>.Get();
            List<CItem> vItemList = MyListPool<CItem>.Get();
            // The callback goes out with the lists, and the listener calls it to return both lists
            // to the pool after use. They must not be recycled here, since the UI may still be
            // loading.
            Action onCallBack = () => {
                MyListPool<int>.Recycle(vStarNum);
                MyListPool<CItem>.Recycle(vItemList);
            };
            for (int i=0; i<data.ItemId.Count; ++i)
            {
                CItem pItem = new CItem();
                // Items missing from the common item table, or of the X_TianWenZhiTan class, are
                // skipped. The two lists can therefore be shorter than the reply, but they stay
                // the same length as each other.
                Tab_CommonItem vTabItem = DataInstance<Tab_CommonItem>.Instance.GetDataById(data.ItemId[i]);
                if (vTabItem != null)
                {
                    if (vTabItem.ClassID != (int)CItem.EItemType.X_TianWenZhiTan)
                    {
                        pItem.ItemId = data.ItemId[i];
                        pItem.ItemCount = data.ItemCount[i];
                        // Each shown item gets a star count of -1 in the parallel list.
                        vStarNum.Add(-1);
                        vItemList.Add(pItem);
                    }
                }
            }

            if (UIManager.GetUIByUIInfo(UIInfo.JianBaoGeResultUI) != null)
            {
                CEventManager.Instance.FireEvent(EEventType.Event_JianBaoGeResult, vItemList, vStarNum, onCallBack);
            }
            else
            {
                UIManager.ShowUI(UIInfo.JianBaoGeResultUI
                , (b, o) =>
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_JianBaoGeResult, vItemList, vStarNum, onCallBack);
                });
            }
        }
    }
}
