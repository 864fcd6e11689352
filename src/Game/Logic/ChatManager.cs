// the chat: the last speech the voice input finished
public class ChatManager
{
    public string LastSpeechJson;

    public void OnEndOfSpeech(string jsonStr)
    {
        LastSpeechJson = jsonStr;
    }
}
