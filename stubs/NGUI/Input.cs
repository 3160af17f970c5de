// Stand-in for NGUI's event system: the UI camera's selection and key events, key navigation and localization.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public enum ControlScheme { Mouse, Touch, Controller }

    public static ControlScheme currentScheme = ControlScheme.Mouse;
    static GameObject s_selectedObject;

    public static GameObject selectedObject
    {
        get { return s_selectedObject; }
        set
        {
            if (s_selectedObject == value)
                return;
            if (s_selectedObject)
                Notify(s_selectedObject, "OnSelect", false);
            s_selectedObject = value;
            if (value)
                Notify(value, "OnSelect", true);
        }
    }

    public static void Notify(GameObject a_go, string a_message, object a_arg)
    {
        if (a_go && a_go.activeInHierarchy)
            a_go.Send(a_message, a_arg);
    }

    void Update()
    {
        foreach (KeyCode key in new[] { KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.RightArrow, KeyCode.LeftArrow })
            if (Input.GetKeyDown(key))
                Notify(s_selectedObject, "OnKey", key);
    }
}

public class UIKeyNavigation : MonoBehaviour
{
    public GameObject onUp, onDown, onLeft, onRight;

    protected virtual GameObject GetLeft() { return onLeft; }
    protected virtual GameObject GetRight() { return onRight; }
    protected virtual GameObject GetUp() { return onUp; }
    protected virtual GameObject GetDown() { return onDown; }

    protected virtual void OnKey(KeyCode a_key)
    {
        if (!enabled)
            return;
        GameObject go = a_key == KeyCode.LeftArrow ? GetLeft() : a_key == KeyCode.RightArrow ? GetRight() : a_key == KeyCode.UpArrow ? GetUp() : a_key == KeyCode.DownArrow ? GetDown() : null;
        if (go)
            UICamera.selectedObject = go;
    }
}

public static class Localization
{
    static Dictionary<string, string> s_texts;

    public static string Get(string a_key)
    {
        if (s_texts == null)
        {
            s_texts = new Dictionary<string, string>();
            TextAsset asset = Resources.Load<TextAsset>("Localization");
            foreach (string line in asset != null ? asset.text.Split('\n') : new string[0])
            {
                string[] cells = line.TrimEnd('\r').Split(',', 2);
                if (cells.Length == 2)
                    s_texts[cells[0]] = cells[1];
            }
        }
        return s_texts.TryGetValue(a_key, out string text) ? text : a_key;
    }
}
