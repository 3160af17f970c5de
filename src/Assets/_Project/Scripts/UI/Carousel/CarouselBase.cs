/*
 * Keeps one of its buttons active at a time. Next and Previous move a wrapping index, and Refresh
 * leaves only that button at full scale and clickable. Steps come from CarouselNext and
 * CarouselPrevious messages while the carousel is enabled, from key navigation, and from drag
 * deltas sent up by child buttons.
 */
using UnityEngine;

class CarouselBase : MonoBehaviour
{
    public enum DirectionEnum
    {
        Horizontal,
        Vertical,
    }

    public DirectionEnum Direction = DirectionEnum.Horizontal;
    public CarouselButton[] buttons;
    public float dragThreshold = 50f;

    protected int m_currentIndex = 0;
    protected float m_dragged = 0f;

    protected virtual void Start()
    {
        Refresh();
    }

    protected virtual void OnEnable()
    {
        BKMessageManager.Instance.AddHandler(BKEventType.CarouselNext, OnCarouselNext);
        BKMessageManager.Instance.AddHandler(BKEventType.CarouselPrevious, OnCarouselPrevious);
    }

    protected virtual void OnDisable()
    {
        BKMessageManager.Instance.RemoveHandler(BKEventType.CarouselNext, OnCarouselNext);
        BKMessageManager.Instance.RemoveHandler(BKEventType.CarouselPrevious, OnCarouselPrevious);
    }

    internal void Next()
    {
        // buttons must be non-empty; with none, the modulo divides by zero and throws.
        m_currentIndex = (m_currentIndex + 1) % buttons.Length;
        Refresh();
    }

    internal void Previous()
    {
        // Adding Length - 1 keeps the value non-negative: index 0 of 4 buttons gives (0 + 3) % 4 =
        // 3.
        m_currentIndex = (m_currentIndex + buttons.Length - 1) % buttons.Length;
        Refresh();
    }

    protected void Refresh()
    {
        for (int i = 0; i < buttons.Length; ++i)
        {
            buttons[i].SetScalable(i == m_currentIndex);
        }
    }

    void OnCarouselNext(BKEventParameter a_args)
    {
        Next();
    }

    void OnCarouselPrevious(BKEventParameter a_args)
    {
        Previous();
    }

    void Dragging(Vector2 a_delta)
    {
        // Vertical drags are negated so that dragging down counts like dragging right. Past +50
        // the carousel steps to Previous, past -50 to Next; drags of 30 then 25 give 55 and one
        // Previous.
        m_dragged += (Direction == DirectionEnum.Horizontal) ? a_delta.x : -a_delta.y;
        if (m_dragged > dragThreshold)
        {
            m_dragged = 0f;
            Previous();
        }
        else if (m_dragged < -dragThreshold)
        {
            m_dragged = 0f;
            Next();
        }
    }

    void Pressing(bool a_pressing)
    {
        // Each new press or release starts the accumulated drag from zero.
        m_dragged = 0f;
    }
}
