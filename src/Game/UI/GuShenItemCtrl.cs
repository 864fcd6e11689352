using Games.Item;

// a GuShen equipment slot: the UIItemCtrl of the GuShen item; a click shows its tips
public class GuShenItemCtrl : UIItemCtrl
{
    public void ChangeItem(WELTATROOldGodItemUnit vItem)
    {
        ChangeItem(new CItem { ItemGuid = vItem.Guid, ItemId = vItem.Id, ItemCount = 1 });
    }

    public void OnBtnOnClick()
    {
        BtnOnClick();
    }
}

// a GuShen diamond slot: the UIItemCtrl of the diamond; a click shows its tips
public class GuShenDiamondItemCtrl : UIItemCtrl
{
    public void ChangeItem(WELTATROOldGodDiamondUnit vItem)
    {
        ChangeItem(new CItem { ItemGuid = vItem.Guid, ItemId = vItem.Id, ItemCount = 1, BindFlag = vItem.Bind });
    }

    public void ChangeItem(int nId, bool bBind)
    {
        ChangeItem(new CItem { ItemId = nId, ItemCount = 1, BindFlag = bBind });
    }

    public void OnBtnOnClick()
    {
        BtnOnClick();
    }
}
