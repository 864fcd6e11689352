using System.Collections.Generic;
using UnityEngine;

// the chat: the system lines of the player's own channel
public class ChatManager
{
    public List<string> PersonMessages = new List<string>();

    public void OnEndOfSpeech(string jsonStr)
    {
    }

    public void AddPersonMessage(ESystemMessageType type, params object[] args)
    {
        string text = type + " " + string.Join(" ", args);
        PersonMessages.Add(text);
        Debug.Log("Chat: " + text);
    }
}
