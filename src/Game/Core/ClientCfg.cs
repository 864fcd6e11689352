// the client's build config: whether this is the formal (released) build
public class ClientCfg
{
    public static ClientCfg MyClientCfg = new ClientCfg();

    public bool IsFormal()
    {
        return EnvUtils.GetSetting("IsFormal") == "true";
    }
}
