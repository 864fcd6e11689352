using System.Collections.Generic;
using UnityEngine;

// the chat: the last speech the voice input finished, the system lines of the player's own channel
public class ChatManager
{
    public string LastSpeechJson;
    public List<string> PersonMessages = new List<string>();

    public void OnEndOfSpeech(string jsonStr)
    {
        LastSpeechJson = jsonStr;
    }

    public void AddPersonMessage(ESystemMessageType type, params object[] args)
    {
        string text = type + " " + string.Join(" ", args);
        PersonMessages.Add(text);
        Debug.Log("Chat: " + text);
    }
}
