// Stand-in for NGUI's tweens: a factor that moves from 0 to 1 over the duration, once, in a loop or back and forth.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Style { Once, Loop, PingPong }

    public Style style = Style.Once;
    public float duration = 1f;
    public float tweenFactor;
    int m_direction = 1;

    public void PlayForward()
    {
        m_direction = 1;
        enabled = true;
    }

    public void PlayReverse()
    {
        m_direction = -1;
        enabled = true;
    }

    public void ResetToBeginning()
    {
        Sample(m_direction > 0 ? 0f : 1f, false);
    }

    public void Sample(float a_factor, bool a_isFinished)
    {
        tweenFactor = Mathf.Clamp01(a_factor);
        OnUpdate(tweenFactor, a_isFinished);
    }

    protected abstract void OnUpdate(float a_factor, bool a_isFinished);

    void Update()
    {
        float factor = tweenFactor + Time.deltaTime / duration * m_direction;
        if (factor >= 0f && factor <= 1f)
            Sample(factor, false);
        else if (style == Style.Once)
        {
            Sample(factor, true);
            enabled = false;
        }
        else if (style == Style.Loop)
            Sample(factor - (float)System.Math.Floor(factor), false);
        else
        {
            m_direction = -m_direction;
            Sample(factor, false);
        }
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;

    protected override void OnUpdate(float a_factor, bool a_isFinished) { transform.localPosition = Vector3.Lerp(from, to, a_factor); }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;

    protected override void OnUpdate(float a_factor, bool a_isFinished) { transform.localScale = Vector3.Lerp(from, to, a_factor); }
}

public class TweenAlpha : UITweener
{
    public float from = 1f, to = 1f;
    public float value = 1f;

    protected override void OnUpdate(float a_factor, bool a_isFinished)
    {
        value = from + (to - from) * a_factor;
        UIWidget widget = GetComponent<UIWidget>();
        if (widget)
            widget.color.a = value;
    }
}
