/*
 * Passes each click, after the base handling, to its selection group by index; selectionGroup must
 * be set first, as MultiSelectionGroup.Awake does.
 */
using UnityEngine;

class SelectableWidget : ATwoStateWidget
{
    internal ASelectionGroup selectionGroup = null;
    internal int widgetIndex = -1;
    
    protected override void OnClick()
    {
        base.OnClick();

        selectionGroup.OnWidgetPressed(widgetIndex);
    }
}
