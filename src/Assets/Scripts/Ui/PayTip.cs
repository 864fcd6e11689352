/*
 * Shows a voucher payment prompt for one Tab_RMB entry and lets the player choose how many
 * vouchers to apply before paying. The static Buy opens the UI through UIManager; once that call
 * reports back, it uses the instance stored by Awake to set mRmbId and fill the text through
 * UpdateContent. The plus and minus buttons step the amount by 10 and run UpdateContent again,
 * which caps the amount at the entry's price. Confirm either sends a CG_UseVoucher request or goes
 * to UseSdkWithDJQ, and IsInCharge turns repeat confirms into a tip until the object is enabled or
 * disabled again.
 */
using LitJson;
using Shark;
using UnityEngine;

public class PayTip : ComponentBase
{
    private UILabel contentLab;
    private UIInput moneyInput;
    private static PayTip inst;
    /// <summary>
    /// Set on the first confirm click and cleared only by OnEnable or OnDisable; while it is set,
    /// confirm just shows a tip.
    /// </summary>
    private bool IsInCharge = false;      //是否在充值中
    /// <summary>
    /// -1 means no entry is chosen; Buy sets it, and close and destroy reset it.
    /// </summary>
    private int mRmbId = -1;

    public override void Awake()
    {
        base.Awake();
        AttributeList args = GetAttrList();

        contentLab = args.m_lstLabel[0];
        moneyInput = args.m_lstGameObj[0].GetComponent<UIInput>();

        // Buttons are looked up by PayTipButtonName index, so the order of the inspector button
        // list must match that enum.
        args.m_lstUIButton[(int)PayTipButtonName.Confirm].onClick.Add(new EventDelegate(OnConfirmBtnClick));
        args.m_lstUIButton[(int)PayTipButtonName.Cancel].onClick.Add(new EventDelegate(OnCancelBtnClick));
        args.m_lstUIButton[(int)PayTipButtonName.Close].onClick.Add(new EventDelegate(OnCloseBtnClick));
        args.m_lstUIButton[(int)PayTipButtonName.Mnius].onClick.Add(new EventDelegate(OnMniusBtnClick));
        args.m_lstUIButton[(int)PayTipButtonName.Add].onClick.Add(new EventDelegate(OnAddBtnClick));

        // Static handle that the callback in Buy depends on; OnDestroy clears it.
        inst = this;

        // The input is disabled, so the amount changes only through the plus and minus buttons.
        moneyInput.enabled = false;
    }

    /// <summary>
    /// 获取玩家的钱
    /// </summary>
    /// <returns></returns>
    private long GetMyMoneyToken()
    {
        return -1;
    }

    public void UpdateContent(long useMoneyToken)
    {
        long vMyMoney = GetMyMoneyToken();
        Tab_RMB vRmb = DataInstance<Tab_RMB>.Instance.GetDataById(mRmbId);
        // Price is divided by 100 to get the amount needed: a Price of 3000 gives 30, so a request
        // of 45 is cut to 30.
        int vNeedMoney = vRmb.Price / 100;
        if (useMoneyToken > vNeedMoney)
            useMoneyToken = vNeedMoney;

        // SetMoney clamps negatives to 0 for the input text, while the tip string below still gets
        // the unclamped value.
        SetMoney(useMoneyToken);
        // The dictionary format receives the owned amount, the chosen amount twice and the part
        // still to pay; for example, need 30 and chosen 10 gives 20.
        string sTips = string.Format(DataInstance<Tab_StrDictionary>.Instance.GetDataById((int)StringDictionaryIdEnum.StringDictionaryIdEnum_DQJPayTip).StrDictionary, vMyMoney, useMoneyToken, useMoneyToken, vNeedMoney - useMoneyToken);
        UIManager.SetLabel(contentLab, sTips);
    }

    public static void Buy(int rmbId)
    {
        Tab_RMB vRmb = DataInstance<Tab_RMB>.Instance.GetDataById(rmbId);
        // The callback runs once the UI reports opening and goes through the static instance, so
        // Awake must already have run.
        UIManager.ShowUI((int)UIInfo.PayTip, (isOpenOk, param) =>
        {
            inst.mRmbId = rmbId;
            inst.UpdateContent(inst.GetMyMoneyToken());
        });
    }

    public void SetMoney(long money)
    {
        if (money < 0) money = 0;
        moneyInput.value = money.ToString();
    }

    private void OnAddBtnClick()
    {
        long vCurMoney;
        long vMyMoney = GetMyMoneyToken();
        // If the input text fails to parse, nothing changes.
        if(long.TryParse(moneyInput.value, out vCurMoney))
        {
            vCurMoney += 10;
            // The step is first capped by GetMyMoneyToken, and UpdateContent then caps it again at
            // the needed price.
            if (vCurMoney > vMyMoney) vCurMoney = vMyMoney;
            UpdateContent(vCurMoney);
        }
    }

    private void OnMniusBtnClick()
    {
        int vCurMoney;
        if (int.TryParse(moneyInput.value, out vCurMoney))
        {
            vCurMoney -= 10;
            // This only sets the floor at 0; UpdateContent applies the upper bound.
            if (vCurMoney < 0) vCurMoney = 0;
            UpdateContent(vCurMoney);
        }
    }

    private void OnCloseBtnClick()
    {
        UIManager.CloseUI(UIInfo.PayTip);
        // Reset after closing, so a later Buy has to choose a fresh entry.
        mRmbId = -1;
    }

    private void OnCancelBtnClick()
    {
        // Cancel pays through UseSdkWithDJQ with the default voucher amount of 0.
        UseSdkWithDJQ(mRmbId);
    }

    private void OnConfirmBtnClick()
    {
        if(IsInCharge)
        {
            MessageTipManager.ShowTips(DataInstance<Tab_StrDictionary>.Instance.GetDataById((int)StringDictionaryIdEnum.StringDictionaryIdEnum_PayTipInCharge).StrDictionary);
            return;
        }
        // The flag is set before any check, so every later confirm shows the in-charge tip until
        // OnEnable or OnDisable clears it.
        IsInCharge = true;
        Tab_RMB vRmb = DataInstance<Tab_RMB>.Instance.GetDataById(mRmbId);
        if (vRmb == null) return;
        int vNeedMoney = vRmb.Price / 100;
        int vCurMoney;
        if (int.TryParse(moneyInput.value, out vCurMoney))
        {
            // Vouchers are sent only when the amount covers the whole price and does not exceed
            // what the player holds; any other amount goes to UseSdkWithDJQ along with that
            // amount.
            if (vCurMoney >= vNeedMoney && vCurMoney <= GetMyMoneyToken())
            {
                CG_UseVoucher vSend = new CG_UseVoucher();
                vSend.Amount = vCurMoney;
                vSend.RmbId = mRmbId;
                vSend.UsesType = 1;     //使用代金券的时候传1
                NetworkSystem.Instance.SendMessage(vSend);
            }
            else
            {
                UseSdkWithDJQ(mRmbId, vCurMoney);
            }
        }
    }

    /// <summary>
    /// 请求充值
    /// </summary>
    /// <param name="rmbId"></param>
    public static void UseSdkWithDJQ(int rmbId, int useMoneyTokey = 0)
    {
        PlayerData vPlayerData = GameManager.gameManager.PlayerDataPool;
        LoginData vLoginData = GameManager.gameManager.LoginInfo;
        Tab_RMB vRmb = DataInstance<Tab_RMB>.Instance.GetDataById(rmbId);
        // vRmbParam is 1 when the entry has a ShopId and Price / 10 otherwise; for example, Price
        // 600 gives 60.
        int vRmbParam = vRmb.ShopId > 0 ? 1 : vRmb.Price / 10;
        int vCurRmbPrice = vRmb.Price / 100;
        UIManager.CloseUI((int)UIInfo.PayTip);
    }

    /// <summary>
    /// 使用代金券充值回调
    /// </summary>
    /// <param name="vMsg"></param>
    public static void SdkBuy(GC_UseVoucher vMsg)
    {
        LogModule.DebugLog(string.Format("### GC_UseVoucher RmbId:{0} Amount:{1} Matched:{2}", vMsg.RmbId, vMsg.Amount, vMsg.Matched));
        // The reply's RmbId, Amount and Matched fields are only logged before the prompt closes.
        UIManager.CloseUI(UIInfo.PayTip);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        mRmbId = -1;
        inst = null;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        // Clearing the flag here and in OnEnable lets the next opening confirm again.
        IsInCharge = false;
    }

    public override void OnEnable()
    {
        base.OnEnable();
        IsInCharge = false;
    }
}
