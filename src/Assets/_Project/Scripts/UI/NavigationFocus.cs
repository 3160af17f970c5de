/*
 * Gives this object NGUI controller selection, switching UICamera to the controller scheme, when
 * key-navigation input is active; with selectOnEnable it does so on every enable.
 */
using UnityEngine;

class NavigationFocus : MonoBehaviour
{
    public bool selectOnEnable = false;

    void OnEnable()
    {
        if (selectOnEnable)
            Focus();
    }

    internal void Focus()
    {
        if (Main.instance.input.isKeyNavigationInput)
        {
            UICamera.currentScheme = UICamera.ControlScheme.Controller;
            UICamera.selectedObject = gameObject;
        }
    }
}
