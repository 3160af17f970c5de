/*
 * Forwards drag and press events from an input area up to the Dragging and Pressing handlers above
 * it.
 */
using UnityEngine;

public class CarouselInputPanel : MonoBehaviour {

    private void OnDrag(Vector2 Delta)
    {
        SendMessageUpwards("Dragging",Delta);
    }
    void OnPress(bool Pressing)
    {
        SendMessageUpwards("Pressing", Pressing);
    }
}
