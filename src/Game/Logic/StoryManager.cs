using System;
using System.Collections.Generic;
using UnityEngine;
using WellFired;

// the story (uSequencer) being played: whether it can be skipped
public class StoryManager
{
    public bool IsPlaying;
    public bool IsStoryRes;

    public bool IsCanSkip()
    {
        // Skipping is allowed only while a story is playing.
        return IsPlaying;
    }

    public void OnStoryEnd(EPrintBehaviorLogID reason)
    {
        // Every end reason clears the playing state the same way.
        IsPlaying = false;
    }
}

// a story event that plays the main player's own model: its animations and wing
public class USGameSetMainPlayer : USEventBase
{
    public GameObject wingObj;
    public bool IsSetWing;
    public bool IsShowCurEquipWing;

    public void OnLoadAnimation(string animName, UnityEngine.Object clip, GameObject target)
    {
    }
}

// a story event that puts the player's wing on the story model: its bind point, dummy bone and animation
public class USGameSetWing : USEventBase
{
    public GameObject parentObj;
    public GameObject dummyObj;
    public bool isEnable = true;

    public GameObject GetParentObj()
    {
        return parentObj;
    }

    public GameObject GetDummyObj()
    {
        return dummyObj;
    }

    public bool IsEnable()
    {
        return isEnable;
    }

    public void ChangeParent(Transform child, Transform place)
    {
        // The child takes place's parent and its local position, rotation and scale, so it lands
        // exactly where place sits. Place itself is not moved.
        child.parent = place.parent;
        child.localPosition = place.localPosition;
        child.localRotation = place.localRotation;
        child.localScale = place.localScale;
    }

    public void ChangeAnim(GameObject obj, string animPath)
    {
    }
}

// a story event that shows a dialog line for a while
public class USUIShowDialog : USEventBase
{
    public void OnDialogStop()
    {
    }
}

// the chat bubble over a story actor: its text
public class StroryChatBubble : ComponentBase
{
    public void InitChatBubble(string text, Camera cam, GameObject followObj, Vector3 offset)
    {
        // Inactive children are searched too. Without a label the text is dropped.
        UILabel label = gameObject.GetComponentInChildren<UILabel>(true);
        if (label != null)
        {
            label.text = text;
        }
    }
}
