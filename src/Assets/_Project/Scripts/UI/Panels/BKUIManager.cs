/*
 * Creates the UI root with a UICamera and gives the panel and popup managers that same root.
 */
using UnityEngine;

class BKUIManager
{
    internal Transform root;
    internal BKPanelManager panelManager;
    internal BKPopupManager popupManager;

    internal BKUIManager()
    {
        root = new GameObject("UIRoot").AddComponent<UICamera>().transform;
        panelManager = new BKPanelManager(root);
        popupManager = new BKPopupManager(root);
    }
}
