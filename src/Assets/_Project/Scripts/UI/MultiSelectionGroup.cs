using System;
using System.Collections.Generic;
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
        m_currentIndex = (m_currentIndex + 1) % buttons.Length;
        Refresh();
    }

    internal void Previous()
    {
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
        m_dragged = 0f;
    }
}

class MultiSelectionGroup : ASelectionGroup
{
    public int minimumSelectionCount;

    protected List<int> m_currentlySelected = new List<int>();

    protected virtual void Awake()
    {
        if (widgets != null)
        {
            for (int i = 0; i < widgets.Length; ++i)
            {
                widgets[i].selectionGroup = this;
                widgets[i].widgetIndex = i;

                if (widgets[i].defaultState == true)
                {
                    m_currentlySelected.Add(i);
                }
            }
        }
    }

    internal override void OnWidgetPressed(int a_widgetPressedIndex)
    {
        if (m_currentlySelected.Contains(a_widgetPressedIndex) == false)
        {
            Select(a_widgetPressedIndex);
        }
        else
        {
            if (m_currentlySelected.Count > minimumSelectionCount)
            {
                Deselect(a_widgetPressedIndex);
            }
        }
    }

    protected override void Select(int a_index)
    {
        if (widgets != null)
        {
            if (widgets.Length > a_index)
            {
                m_currentlySelected.Add(a_index);
                widgets[a_index].OnSelected(false);
            }
        }
    }
    
    protected override void Deselect(int a_index)
    {
        if (widgets != null)
        {
            if (m_currentlySelected.Contains(a_index))
            {
                m_currentlySelected.Remove(a_index);
                widgets[a_index].OnDeselected(false);
            }
        }
    }

    internal List<int> selectedIndexes
    {
        get
        {
            return m_currentlySelected;
        }
    }

    internal List<SelectableWidget> selectedWidgets
    {
        get
        {
            List<SelectableWidget> ret = new List<SelectableWidget>();
            foreach (int i in m_currentlySelected)
            {
                ret.Add(widgets[i]);
            }
            return ret;
        }
    }
}
