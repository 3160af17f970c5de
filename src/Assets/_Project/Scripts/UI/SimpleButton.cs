/*
 * Two-state button that calls its ClickButtonEvent subscribers on each click while enabled, and
 * mirrors the enabled state into currentState.
 */
using UnityEngine;

class SimpleButton : ATwoStateWidget
{
    internal delegate void OnClickCallback();
    private OnClickCallback OnClickEvent = null;
    
    internal event OnClickCallback ClickButtonEvent
    {
        add
        {
            OnClickEvent += value;
        }
        remove
        {
            OnClickEvent -= value;
        }
    }
    
    protected override void OnClick()
    {
        // A disabled component ignores clicks, so neither the base handling nor the subscribers
        // run.
        if (enabled == true)
        {
            base.OnClick();
            if (OnClickEvent != null)
            {
                OnClickEvent();
            }
        }
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        currentState = true;
    }
    
    protected override void OnDisable()
    {
        base.OnDisable();
        currentState = false;
    }
}
