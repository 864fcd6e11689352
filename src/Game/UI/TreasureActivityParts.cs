using UnityEngine;

public partial class TreasureActivityUI
{
    enum EnumGameObject
    {
        PanelContainer,
        TabBtnContainer,
    }

    enum EnumButton
    {
        CloseBtn,
        TabBtn0,
        TabBtn1,
        TabBtn2,
    }
}

public partial class AllPeopleTreasurePanel
{
    enum EnumGameObject
    {
        ItemPanel,
        ItemSV,
        ItemGrid,
        ItemUnit,
        SquareItem,
        TimeLabel,
    }
}

public partial class TimeLimitedTreasurePanel
{
    enum EnumGameObject
    {
        ItemPanel,
        ItemSV,
        ItemGrid,
        ItemUnit,
        SquareItem,
        TimeLabel,
    }
}

// the third page of the treasure activity, the treasure hunter: its content is not in this program
public class TreasureHunterPanel : ComponentBase
{
    public void OnShow()
    {
    }

    public void OnHide()
    {
    }
}
