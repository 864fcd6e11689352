/*
 * Shows the shared message box through UIManager and wires its buttons to stored callbacks. Open
 * fills the title, text, callbacks and Cancel visibility only inside the show callback, and only
 * when the show succeeds. SetLook then looks the box up again to set its alignment and button
 * texts. OK and Cancel both close the box first and then run their stored action.
 */
using System;
using UnityEngine;

// the OK / OK-Cancel box: Title and Content labels, OK and Cancel buttons
public class MessageBoxLogic : ComponentBase
{
    UILabel m_Title;
    UILabel m_Content;
    UIButton m_OK;
    UIButton m_Cancel;
    Action m_OkAction;
    Action m_CancelAction;

    public override void Awake()
    {
        var attr = GetAttrList();
        m_Title = attr.m_lstLabel[0];
        m_Content = attr.m_lstLabel[1];
        m_OK = attr.m_lstUIButton[0];
        m_Cancel = attr.m_lstUIButton[1];
        EventDelegate.Add(m_OK.onClick, OnOK);
        EventDelegate.Add(m_Cancel.onClick, OnCancel);
    }

    public static void OpenOKBox(string text, string title, Action okAction)
    {
        Open(text, title, okAction, null, false);
    }

    public static void OpenOKBox(string text, string title, Action okAction, NGUIText.Alignment alignment, string okText)
    {
        // SetLook runs as soon as OpenOKBox returns, and it does nothing when GetUIByUIInfo does
        // not yet give the box.
        OpenOKBox(text, title, okAction);
        SetLook(alignment, okText, null);
    }

    public static void OpenOKCancelBox(string text, string title, Action okAction, Action cancelAction = null)
    {
        Open(text, title, okAction, cancelAction, true);
    }

    public static void OpenOKCancelBox(string text, string title, Action<object> okAction, Action<object> cancelAction, object okParam, object cancelParam,
        NGUIText.Alignment alignment, int okCountDown, int cancelCountDown, string okText, string cancelText)
    {
        // The Action<object> handlers are wrapped in closures that pass okParam and cancelParam. A
        // null handler stays null, so that button only closes the box.
        OpenOKCancelBox(text, title, okAction == null ? (Action)null : () => okAction(okParam), cancelAction == null ? (Action)null : () => cancelAction(cancelParam));
        SetLook(alignment, okText, cancelText);
    }

    // the open box's text alignment and its buttons' texts (null: the button keeps its text)
    static void SetLook(NGUIText.Alignment alignment, string okText, string cancelText)
    {
        GameObject go = UIManager.GetUIByUIInfo(UIInfo.MessageBox);
        if (go == null)
        {
            return;
        }
        MessageBoxLogic box = ComponentFactory.Inst.GetComponent<MessageBoxLogic>(go);
        box.m_Content.alignment = alignment;
        SetButtonText(box.m_OK, okText);
        SetButtonText(box.m_Cancel, cancelText);
    }

    static void SetButtonText(UIButton button, string text)
    {
        // GetComponentInChildren finds the first active UILabel on the button or beneath it.
        UILabel label = button.GetComponentInChildren<UILabel>();
        if (label != null && text != null)
        {
            label.text = text;
        }
    }

    static void Open(string text, string title, Action okAction, Action cancelAction, bool withCancel)
    {
        UIManager.ShowUI(UIInfo.MessageBox, (bSucc, param) =>
        {
            if (!bSucc)
            {
                return;
            }
            var box = ComponentFactory.Inst.GetComponent<MessageBoxLogic>(UIManager.GetUIByUIInfo(UIInfo.MessageBox));
            // A null title shows as empty. Cancel is set on every open, so a box reused after an
            // OK-Cancel call hides it again.
            box.m_Title.text = title ?? "";
            box.m_Content.text = text;
            // The callbacks live on the instance, so opening again replaces the callbacks of a box
            // that is still on screen.
            box.m_OkAction = okAction;
            box.m_CancelAction = cancelAction;
            box.m_Cancel.gameObject.SetActive(withCancel);
        });
    }

    void OnOK()
    {
        Close(m_OkAction);
    }

    void OnCancel()
    {
        Close(m_CancelAction);
    }

    static void Close(Action action)
    {
        // The box is closed before the action runs, so an action that opens another box does not
        // have it closed by this call.
        UIManager.CloseUI(UIInfo.MessageBox);
        if (action != null)
        {
            action();
        }
    }
}
