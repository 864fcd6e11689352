/*
 * Fills one gift cell with a product's name and price, picking the product by its position among
 * the gift's positive RMB ids.
 */
using Shark;

// one gift of the new IAP gift screen: its product's name and price
public class IapGiftUIItemLogic : ComponentBase
{
    public void SetUI(Tab_IapGift tabGift, Tab_IapGiftUI tabGiftUI, int index, bool isShow)
    {
        Tab_RMB rmb = null;
        int count = 0;
        // index counts only positive ids: with RmbIdList {0, 7, 9} and index 1, count reaches 1 at
        // 9, so 9 is looked up; with no match the cell is left unchanged.
        foreach (int rmbId in tabGift.RmbIdList)
        {
            if (rmbId > 0 && count++ == index)
            {
                rmb = DataInstance<Tab_RMB>.Instance.GetDataById(rmbId);
                break;
            }
        }
        if (rmb == null)
        {
            return;
        }
        AttributeList attr = GetAttrList();
        ProductInfoData productInfo = Utils.GetProductInfoDataByRMBTab(rmb);
        attr.m_lstLabel[0].text = rmb.Name;
        // When no product info is found for the tab, the default price text is shown instead.
        attr.m_lstLabel[1].text = productInfo == null ? Utils.GetDefaltPricesDesc(rmb) : productInfo.GetAllShowInfo();
    }
}
