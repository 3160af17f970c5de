/*
 * Popup built at runtime with a title, text and a dismiss button, then pushed onto the popup
 * stack. With closeOnClick set, a DismissCurrentPopup broadcast closes the newest popup until
 * OnDisable drops the handler.
 */
using UnityEngine;

class MessagePopup : BKPanel
{
    internal static MessagePopup ShowPopup(string a_title, string a_text, string a_buttonText, bool a_closeOnClick)
    {
        GameObject go = new GameObject("MessagePopup");
        Main.instance.ui.popupManager.AddPopup(go);
        MessagePopup popup = go.AddComponent<MessagePopup>();
        popup.AddLabel("Title", a_title);
        popup.AddLabel("Text", a_text);
        popup.AddButton(a_buttonText, BKEventType.DismissCurrentPopup);
        if (a_closeOnClick)
            BKMessageManager.Instance.AddHandler(BKEventType.DismissCurrentPopup, popup.Close);
        return popup;
    }

    void OnDisable()
    {
        BKMessageManager.Instance.RemoveHandler(BKEventType.DismissCurrentPopup, Close);
    }

    void Close(BKEventParameter a_args)
    {
        // Closes the top popup on the stack, which need not be this one.
        Main.instance.ui.popupManager.DismissCurrentPopup();
    }
}
