using System.Collections.Generic;

// the billing flow on the game's side: the SDK's order id request and the payments waiting for the server's verification
public class BillingManager
{
    static BillingManager s_Instance;
    public static BillingManager Instance
    {
        get { return s_Instance ?? (s_Instance = new BillingManager()); }
    }

    public bool IsWaitingOrderId;
    public List<string> VerifyingOrders = new List<string>();

    public void OppoPrintPoint(EOppoPrintType type)
    {
        ChanConnector.CustomizedEvent("OppoPrintPoint", type.ToString(), "");
    }

    public void RequestOrderId()
    {
        IsWaitingOrderId = true;
    }

    public void RequestPaymentVerify(string productId, string orderId, string receipt, int platformId)
    {
        LogModule.DebugLog("payment to verify: product {0} order {1} platform {2}", productId, orderId, platformId);
        VerifyingOrders.Add(orderId);
    }
}
