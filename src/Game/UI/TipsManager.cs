using Games.Item;
using UnityEngine;

// opens the tips screens: an item's tips (its screen is not in this program)
public class TipsManager : Singleton<TipsManager>
{
    public void ShowCommonEquipTips(Vector3 pos, bool isLeft, CItem item, bool showButtons, UIItemCtrl itemCtrl, bool showGetWay)
    {
        GameManager.gameManager.PlayerDataPool.TipItem = item;
        UIManager.ShowUI(UIInfo.EquipTipsUI, null, pos, isLeft, item, showButtons, itemCtrl, showGetWay);
    }
}
