/*
 * Selection group that lets several widgets be selected at once. Awake links each widget to the
 * group with its array index and preselects those whose defaultState is true. Each press then
 * toggles that index, but a deselect is refused when it would drop below minimumSelectionCount.
 * The selection is kept as a list of indexes into widgets.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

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
            // With minimumSelectionCount 1 and one widget selected, pressing that widget again
            // leaves it selected.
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
            // Indexes past the end are ignored; duplicates are kept out by OnWidgetPressed, not
            // here.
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
            // Returns the live list, so changes a caller makes to it alter the group's selection.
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
