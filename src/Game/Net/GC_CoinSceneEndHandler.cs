using Shark;

// the coin scene's end: the card pick opens and deals its cards once it is shown
public class GC_CoinSceneEndHandler
{
    public static void Execute(object msg)
    {
        UIManager.ShowUI(UITYPE.UI_TYPE_COINSCENESELECT, delegate (bool bSuccess, object[] param)
        {
            if (bSuccess)
            {
                CEventManager.Instance.FireEvent(EEventType.Event_CoinSelectSceneEndPanel);
            }
        });
    }
}
