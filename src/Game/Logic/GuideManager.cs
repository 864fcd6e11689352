// the newbie guide: while a guide runs its screen stays up across screen changes
public class GuideManager
{
    public bool IsGuiding;

    public void OnUIChange()
    {
        if (IsGuiding && UIManager.GetUIByUIInfo(UIInfo.GuideActionUI) == null)
        {
            UIManager.ShowUI(UIInfo.GuideActionUI);
        }
    }
}
