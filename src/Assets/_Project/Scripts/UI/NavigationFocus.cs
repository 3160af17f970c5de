using UnityEngine;
using A;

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
        if (A.ee<A.fv>.dlw.bwu.djz)
        {
            UICamera.currentScheme = UICamera.ControlScheme.Controller;
            UICamera.selectedObject = gameObject;
        }
    }
}
