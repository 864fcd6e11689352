/*
 * Turns a first-device-add message into a JSON object holding country, country code, province and
 * city, and passes its text to the SDK's set-once user call; an object of another type is ignored.
 */
using Shark;

public class GC_First_Device_Add_Handler
{
    public static void Execute(object msg)
    {
        GC_First_Device_Add data = msg as GC_First_Device_Add;
        if (data == null)
        {
            return;
        }

        LitJson.JsonData jsonData = new LitJson.JsonData();
        jsonData["country"] = data.country;
        jsonData["country_code"] = data.country_code;
        jsonData["province"] = data.province;
        jsonData["city"] = data.city;
        SdkEvent.DotShuShuUserSetOnce(jsonData.ToJson());
    }
}
