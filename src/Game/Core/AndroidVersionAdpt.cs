// what the channel's package shows: the privacy policy, the Lenovo channel's own policy
public class AndroidVersionAdpt
{
    public static bool IsCanShowPrivacyPolicy()
    {
        return EnvUtils.GetSetting("IsCanShowPrivacyPolicy") != "false";
    }

    public static bool Is_LENOVO_Channel()
    {
        return ChanConnector.GetChannelName() == "lenovo";
    }
}
