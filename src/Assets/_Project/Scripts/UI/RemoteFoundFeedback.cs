/*
 * Shows that a remote was found. Found(true) plays the show tween forward and loops the pulse,
 * while Found(false) reverses the show tween and switches the pulse to Once. While the remote is
 * found, pressing stops the loop and releasing restarts it.
 */
using UnityEngine;

class RemoteFoundFeedback : MonoBehaviour
{

    public TweenAlpha show;
    public TweenScale pulse;

    protected bool m_isFound = false;

    internal void Found(bool a_isFound)
    {
        m_isFound = a_isFound;

        if (a_isFound)
        {
            if (show != null)
            {
                show.PlayForward();
            }
            if (pulse != null)
            {
                pulse.style = UITweener.Style.Loop;
                pulse.PlayForward();
            }
        }
        else
        {
            if (show != null)
            {
                show.PlayReverse();
            }
            if (pulse != null)
            {
                pulse.style = UITweener.Style.Once;
            }
        }
    }

    void OnPress(bool a_isPressed)
    {
        if (m_isFound)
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

    /// <summary>
    /// Disabling always clears the found state and snaps both tweens to their start, so after
    /// re-enabling nothing shows until Found(true) is called again.
    /// </summary>
    void OnDisable()
    {
        Found(false);
        if (pulse != null)
        {
            pulse.Sample(0f, true);
            pulse.enabled = false;
        }
        if (show != null)
        {
            show.Sample(0f, true);
            show.enabled = false;
        }
    }
}
