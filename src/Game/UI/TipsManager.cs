using Games.Item;
using UnityEngine;

// opens the tips screens: an item's tips (its screen is not in this program), the select list of a compound slot
public class TipsManager : Singleton<TipsManager>
{
    public void ShowCommonEquipTips(Vector3 pos, bool isLeft, CItem item, bool showButtons, UIItemCtrl itemCtrl, bool showGetWay)
    {
        GameManager.gameManager.PlayerDataPool.TipItem = item;
        UIManager.ShowUI(UIInfo.EquipTipsUI, null, pos, isLeft, item, showButtons, itemCtrl, showGetWay);
    }

    // the select list (UI 482) offers the fitting items for the compound page's slot
    public void ShowSelectListTips(SXEquipCompoundPanel panel, SXEquipComItemCtr slot)
    {
        UIManager.ShowUI(UIInfo.SelectListTipsUI, (ok, param) =>
        {
            if (ok)
            {
                ComponentFactory.Inst.GetComponent<SelectSXEquipListPanel>(UIManager.GetUIByUIInfo(UIInfo.SelectListTipsUI)).Init(panel, slot);
            }
        });
    }
}
