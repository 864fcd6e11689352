// the billing flow on the game's side: the SDK's order id request and the payments sent for the server's verification
public class BillingManager
{
    static BillingManager s_Instance;
    public static BillingManager Instance
    {
        get { return s_Instance ?? (s_Instance = new BillingManager()); }
    }

    public void OppoPrintPoint(EOppoPrintType type)
    {
        ChanConnector.CustomizedEvent("OppoPrintPoint", type.ToString(), "");
    }

    public void RequestOrderId()
    {
    }

    public void RequestPaymentVerify(string productId, string orderId, string receipt, int platformId)
    {
        LogModule.DebugLog("payment to verify: product {0} order {1} platform {2}", productId, orderId, platformId);
    }
}
