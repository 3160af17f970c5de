/*
 * Plays selection feedback for key navigation. On select the halo tween plays forward and the
 * pulse loops. On deselect the halo reverses and the pulse is switched to Once so it stops
 * looping. Pressing a selected widget stops the loop and releasing it restarts it. Every handler
 * does nothing unless key-navigation input is active.
 */
using UnityEngine;

class NavigationFeedback : MonoBehaviour
{
    public TweenAlpha halo;
    public TweenScale pulse;

    protected bool m_isSelected = false;

    void OnSelect(bool a_isSelected)
    {
        if (Main.instance.input.isKeyNavigationInput)
        {
            m_isSelected = a_isSelected;

            if (a_isSelected)
            {
                if (halo != null)
                {
                    halo.PlayForward();
                }
                if (pulse != null)
                {
                    pulse.style = UITweener.Style.Loop;
                    pulse.PlayForward();
                }
            }
            else
            {
                if (halo != null)
                {
                    halo.PlayReverse();
                }
                if (pulse != null)
                {
                    pulse.style = UITweener.Style.Once;
                }
            }
        }
    }

    void OnPress(bool a_isPressed)
    {
        if (Main.instance.input.isKeyNavigationInput)
        {
            if (m_isSelected)
            {
                if (a_isPressed)
                {
                    if (pulse != null)
                    {
                        pulse.style = UITweener.Style.Once;
                    }
                }
                else
                {
                    if (pulse != null)
                    {
                        pulse.style = UITweener.Style.Loop;
                        pulse.PlayForward();
                    }
                }
            }
        }
    }

    void OnEnable()
    {
        if (Main.instance.input.isKeyNavigationInput)
        {
            // Only an unselected widget is reset: both tweens are snapped to their start with
            // Sample(0) and disabled so nothing keeps playing.
            if (!m_isSelected)
            {
                OnSelect(false);
                if (pulse != null)
                {
                    pulse.Sample(0f, true);
                    pulse.enabled = false;
                }
                if (halo != null)
                {
                    halo.Sample(0f, true);
                    halo.enabled = false;
                }
            }
        }
    }

    void OnDisable()
    {
        if (Main.instance.input.isKeyNavigationInput)
        {
            // Always clears the selection on disable, so m_isSelected is false when the object is
            // next enabled and OnEnable resets the tweens.
            OnSelect(false);
            if (pulse != null)
            {
                pulse.Sample(0f, true);
                pulse.enabled = false;
            }
            if (halo != null)
            {
                halo.Sample(0f, true);
                halo.enabled = false;
            }
        }
    }
}
