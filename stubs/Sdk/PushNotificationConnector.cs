// Stand-in for the push notification SDK's connector (JPush): each call is logged.
using UnityEngine;

public static class PushNotificationConnector
{
    public static void setRegistrationID(string registrationID)
    {
        Debug.Log("PushNotificationConnector.setRegistrationID(" + registrationID + ")");
    }

    public static void setTags(string tag)
    {
        Debug.Log("PushNotificationConnector.setTags(" + tag + ")");
    }
}
