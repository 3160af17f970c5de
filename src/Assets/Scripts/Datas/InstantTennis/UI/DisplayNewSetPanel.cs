/*
 * Shows the new-set label with a scale tween from zero lasting 0.3 s. DoVisibleSequence plays it
 * backwards, and Update deactivates the panel once the tween component is no longer enabled.
 */
using UnityEngine;

class DisplayNewSetPanel : BKPanel
{
    internal UILabel label;

    private TweenScale m_tween;
    private bool m_isClosing;

    void Awake()
    {
        label = AddLabel("Set", "");
        m_tween = AddTween<TweenScale>(gameObject);
        m_tween.from = Vector3.zero;
        m_tween.duration = 0.3f;
    }

    internal void DoVisibleSequence()
    {
        m_isClosing = true;
        m_tween.PlayReverse();
    }

    void Update()
    {
        if (m_isClosing && !m_tween.enabled)
        {
            m_isClosing = false;
            gameObject.SetActive(false);
        }
    }
}
