// the red points of the main screen's buttons (the rest of this class is in UpAndRedPointMgr.cs)
public partial class UpAndRedPointManager
{
    public bool ShenWangDianHuntRedPoint;

    // the ShenWangDian is lit while hunts are left
    public void CheckShenWangDianHunt()
    {
        ShenWangDianHuntRedPoint = GameManager.gameManager.PlayerDataPool.ShenWangDianData.HuntTimes > 0;
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottomMenuRedPoint);
    }
}
