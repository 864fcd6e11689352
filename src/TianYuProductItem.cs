/*
 * Displays one TianYu recharge product as an icon, a formatted TianYu amount and a price, and
 * keeps the Tab_RMB row that the panel later buys. During Awake, SetAttributes binds the children
 * by attribute-list position. OnInitData then fills them for the row at a given position in the
 * panel's list, and PlayTweenAlpha fades the item in.
 */
using System.Text;
using Shark;
using UnityEngine;


public class TianYuProductItem : ComponentBase
{
    #region 声明

    //UI部分
    private GameObject m_MoneyContainer;
    private GameObject m_RedPoint;

    //绑定变量部分
    public GameObject m_FanLi;
    private UILabel m_TianYuNumLabel;
    private UILabel m_RMBNumLabel;
    private UILabel m_RMBSymbolLabel;
    private UISprite m_ItemIcon;
    private UISprite m_MoneyIcon;
    private TweenAlpha m_TweenAlpha;
    private TweenPosition m_TweenPos;
    private UIButtonScale m_ButtonScale;
    //数据部分
    public Tab_RMB m_rmbData;


    #endregion

    #region 生命周期

    public override void Awake()
    {
        SetAttributes();
    }

    #endregion

    #region 属性设置

    private void SetAttributes()
    {
        AttributeList attrlist = GetAttrList();
        var gameObjects = attrlist.m_lstGameObj;
        m_MoneyContainer = gameObjects[0];
        m_FanLi = gameObjects[1];
        m_RedPoint = gameObjects[2];

        var labels = attrlist.m_lstLabel;
        m_TianYuNumLabel = labels[0];
        m_RMBNumLabel = labels[1];
        m_RMBSymbolLabel = labels[2];
        var sprites = attrlist.m_lstSprite;
        m_ItemIcon = sprites[0];
        m_MoneyIcon = sprites[1];
        m_TweenAlpha = gameObject.GetComponent<TweenAlpha>();
        m_TweenPos = gameObject.GetComponent<TweenPosition>();
        m_ButtonScale = gameObject.GetComponent<UIButtonScale>();
    }

    #endregion

    #region 初始化数据

    public void OnInitData(Tab_RMB vRmbData, int index)
    {
        // Rows with no TianYu amount are ignored, leaving the item's previous contents and
        // m_rmbData unchanged.
        if (vRmbData == null || vRmbData.TianYu <= 0)
        {
            return;
        }
        m_rmbData = vRmbData;
        ProductInfoData productInfo = Utils.GetProductInfoDataByRMBTab(vRmbData);
        // The object name and icon are both 1-based, e.g. index 2 gives the name "3" and the
        // sprite TianYu_Icon_3.
        gameObject.name = (index + 1).ToString();

        StringBuilder sbd = MyStrBuilder.Get();
        sbd.Append("TianYu_Icon_");
        sbd.Append(index + 1);
        string iconname = sbd.ToString();
        MyStrBuilder.Recycle(sbd);
        m_ItemIcon.spriteName =iconname;
        m_ItemIcon.MakePixelPerfect();

        // The format inserts group separators, e.g. 6480 shows as 6,480.
        m_TianYuNumLabel.text = vRmbData.TianYu.ToString("###,###");
        m_RMBNumLabel.text = productInfo == null ? Utils.GetDefaltPricesDesc(vRmbData) : productInfo.GetAllShowInfo();
        // The separate currency symbol label is shown only with the default price text and is
        // hidden when store product info supplies the text.
        if (productInfo != null)
        {
            m_RMBSymbolLabel.gameObject.SetActive(false);
        }
        else
        {
            m_RMBSymbolLabel.gameObject.SetActive(true);
        }
    }

    private void SetMoneyIconPos()
    {
    }

    public void PlayTweenAlpha()
    {
        if (m_TweenAlpha == null) return;
        // Alpha is set to zero first so the fade starts from invisible; without a TweenAlpha
        // nothing changes.
        gameObject.GetComponent<UIWidget>().alpha = 0;
        m_TweenAlpha.enabled = true;
        m_TweenAlpha.PlayForward();
    }

    #endregion
}
