/*
 * Offers two ways to buy one Tab_RMB entry: with vouchers through CG_UseVoucher, or through
 * Utils.Pay. The entry arrives through the Event_TraditionalPayTipUpdate event, which InitContent
 * handles while the component is enabled, and the buy buttons do nothing until an entry has
 * arrived. Enabling also sets GameManager.IsUseVoucher, and disabling clears it.
 */
using LitJson;
using Shark;

public class TraditionalPayTip : ComponentBase
{
    private UILabel m_Content;
    private UIButton m_BuyBtn;
    private UIButton m_SDKBuyBtn;
    private UIButton m_CloseBtn;

    /// <summary>
    /// Holds the entry from the last update event; it is null until the first event arrives.
    /// </summary>
    private Tab_RMB vRmb;

/// <summary>
/// 父类ComponentBase是MonoBehavior,被挂载到GameObject之后自动调用
/// </summary>
    public override void Awake()
    {
        InitAttr();
        // OnEnable is called directly here as well.
        OnEnable();
    }

    public override void OnEnable()
    {
        // The flag is true only while this tip is enabled.
        GameManager.gameManager.IsUseVoucher = true;
        CEventManager.Instance.RegisterEvent<Tab_RMB>(EEventType.Event_TraditionalPayTipUpdate,InitContent);
    }

    public override void OnDisable()
    {
        GameManager.gameManager.IsUseVoucher = false;
        CEventManager.Instance.UnRegisterEvent<Tab_RMB>(EEventType.Event_TraditionalPayTipUpdate,InitContent);
    }

    public override void OnDestroy()
    {
        // Destroy goes through OnDisable, so the flag is cleared and the handler removed.
        OnDisable();
    }

    /// <summary>
    /// 获取组件初始化
    /// </summary>
    private void InitAttr()
    {
        AttributeList attribute = GetAttrList();
        m_Content = attribute.m_lstLabel[0];
        m_BuyBtn = attribute.m_lstUIButton[0];
        m_SDKBuyBtn = attribute.m_lstUIButton[1];
        m_CloseBtn = attribute.m_lstUIButton[2];

        m_BuyBtn.onClick.Add(new EventDelegate(BuyBtnOnClick));
        m_SDKBuyBtn.onClick.Add(new EventDelegate(SDKBtnOnClick));
        m_CloseBtn.onClick.Add(new EventDelegate(CloseBtnOnClick));
    }
    
    /// <summary>
    /// 更新内容：可使用的代金券数量与拥有的代金券数量
    /// </summary>
    /// <param name="rmb"></param>
    private void InitContent(Tab_RMB rmb)
    {
        if (rmb == null) return;
        vRmb = rmb;
        // The usable count comes from the entry and the owned count from Utils.DaiJinCount; both
        // are passed into the dictionary string.
        var useCount = rmb.IsCanVoucherUse;
        var hasCount = Utils.DaiJinCount();
        m_Content.text = StrDictionary.GetClientDictionaryString(30001230,useCount,hasCount);
    }

    /// <summary>
    /// 使用代金券购买
    /// </summary>
    private void BuyBtnOnClick()
    {
        if (vRmb == null) return;
        CG_UseVoucher vSend = new CG_UseVoucher();
        vSend.RmbId = vRmb.ID;
        // The amount sent is the entry's usable count, not a value the player chose.
        vSend.Amount = vRmb.IsCanVoucherUse;
        vSend.UsesType = 2; //使用直升代金券的时候传2
        NetWorkHelper.Instance.SendMessage(vSend);
    }

    /// <summary>
    /// 使用SDK购买
    /// </summary>
    private void SDKBtnOnClick()
    {
        if (vRmb == null) return;
        GameManager.gameManager.SoundManager.PlaySoundEffect(SOUNDID.SOUND_UI_TIP);
        var vPlayerData = GameManager.gameManager.PlayerDataPool;
        var vLoginData = GameManager.gameManager.LoginInfo;
        if (vRmb != null)
        {
            // The tip is closed before the pay call starts.
            UIManager.CloseUI((int)UIInfo.TraditionalPayTip);
            // A Price of 600 gives 6 as the price argument and, without a ShopId, a parameter of
            // "60"; with a ShopId the parameter is "1".
            int vRmbParam = vRmb.ShopId > 0 ? 1 : vRmb.Price / 10;
            Utils.Pay(vRmb.Name, vRmb.ID, 1, vRmb.Price / 100, vRmb.Name, vPlayerData.Money.GetMoney_YuanBao(),
                      Singleton<ObjManager>.Instance.MainPlayer.GUID.ToString(), vPlayerData.MainPlayerBaseAttr.Level,
                      vPlayerData.MainPlayerBaseAttr.RoleName, vLoginData.AccData.m_nServerId.ToString(),
                      vLoginData.AccData.m_strServerName, vPlayerData.VipLvl.ToString(), vRmb.PlatformProductId,
                      vRmb.ShopId, vRmbParam.ToString(), true);
        }
    }

    /// <summary>
    /// 关闭UI
    /// </summary>
    private void CloseBtnOnClick()
    {
        UIManager.CloseUI(UIInfo.TraditionalPayTip);
    }
}
