/*
 * Button with a selected or deselected look driven by an optional alpha tween. Awake applies
 * defaultState instantly, and later changes play the tween forward or backward.
 */
using UnityEngine;

public class ATwoStateWidget : BKAEventButton
{
    public bool defaultState = false;
    public TweenAlpha selectedLook;

    internal bool currentState;

    protected virtual void Awake()
    {
        if (defaultState)
            OnSelected(true);
        else
            OnDeselected(true);
    }

    internal virtual void OnSelected(bool a_instant)
    {
        currentState = true;
        ShowLook(1f, a_instant);
    }

    internal virtual void OnDeselected(bool a_instant)
    {
        currentState = false;
        ShowLook(0f, a_instant);
    }

    void ShowLook(float a_factor, bool a_instant)
    {
        // Without a tween, only currentState changes.
        if (selectedLook == null)
            return;
        if (a_instant)
            selectedLook.Sample(a_factor, true);
        else if (a_factor > 0f)
            selectedLook.PlayForward();
        else
            selectedLook.PlayReverse();
    }
}
