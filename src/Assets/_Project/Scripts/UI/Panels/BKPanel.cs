/*
 * Base panel with helpers that build content under itself: child objects, labels and event
 * buttons. Tweens are added disabled, so they run only when played.
 */
using UnityEngine;

public class BKPanel : MonoBehaviour
{
    internal virtual void OnChangeState()
    {
    }

    protected GameObject AddChild(string a_name, bool a_active = true)
    {
        GameObject go = new GameObject(a_name);
        go.SetActive(a_active);
        go.transform.parent = transform;
        return go;
    }

    protected UILabel AddLabel(string a_name, string a_text)
    {
        UILabel label = AddChild(a_name).AddComponent<UILabel>();
        label.text = a_text;
        return label;
    }

    protected BKButton AddButton(string a_name, BKEventType a_eventType)
    {
        // Built inactive so the button's fields are set before Unity calls its Awake and OnEnable
        // on activation.
        GameObject go = AddChild(a_name, false);
        BKButton button = go.AddComponent<BKButton>();
        button.eventType = a_eventType;
        button.behaviour = BKButton.EButtonBehaviour.ClickAndRumble;
        // One sprite serves as both the touch and the motion background.
        button.touchBackgroundSprite = button.motionBackgroundSprite = go.AddComponent<UISprite>();
        go.SetActive(true);
        return button;
    }

    internal static T AddTween<T>(GameObject a_go) where T : UITweener
    {
        T tween = a_go.AddComponent<T>();
        tween.enabled = false;
        return tween;
    }
}
