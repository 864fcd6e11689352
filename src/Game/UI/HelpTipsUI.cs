// the help box: a title and a text in the message box, OK closes it
public class HelpTipsUI
{
    public static void OpenWaitBox(string text, string title, NGUIText.Alignment alignment, int waitTime = 0)
    {
        MessageBoxLogic.OpenOKBox(text, title, null, alignment, StrDictionary.GetClientDictionaryString(1990001));
    }
}
