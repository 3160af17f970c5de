/*
 * Base for widget groups whose subclasses select and deselect widgets by index when one is
 * pressed.
 */
using UnityEngine;

abstract class ASelectionGroup : MonoBehaviour
{
    public SelectableWidget[] widgets;

    internal abstract void OnWidgetPressed(int a_widgetPressedIndex);

    protected abstract void Select(int a_index);

    protected abstract void Deselect(int a_index);
}
