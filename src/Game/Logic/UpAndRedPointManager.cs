using System.Collections.Generic;
using Games.GlobeDefine;

// the red points of the main screen's buttons (the rest of this class is in UpAndRedPointMgr.cs)
public partial class UpAndRedPointManager
{
    public List<ETopLeftRedPointType> OtherRedPointList = new List<ETopLeftRedPointType>();

    // the new first recharge's stages (Tab_OperationActivityGift ids, stage = id % 100)
    private int[] m_NewRechargeTabId = { 100, 101, 102 };

    // the first-recharge activity's rows, read from the table when first needed
    private List<int> SCLst = new List<int>();

    // the ShenWangDian is lit while hunts are left
    public void CheckShenWangDianHunt()
    {
        if (GameManager.gameManager.PlayerDataPool.ShenWangDianData.HuntTimes > 0)
        {
            AddOtherRedPoint(ETopLeftRedPointType.Type_ShenWangDianHunt);
        }
        else
        {
            DelOtherRedPoint(ETopLeftRedPointType.Type_ShenWangDianHunt);
        }
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottomMenuRedPoint);
    }

    public void AddOtherRedPoint(ETopLeftRedPointType type)
    {
        if (!OtherRedPointList.Contains(type))
        {
            OtherRedPointList.Add(type);
        }
    }

    public void DelOtherRedPoint(ETopLeftRedPointType type)
    {
        OtherRedPointList.Remove(type);
    }
}
