/*
 * Builds panels on demand and keeps them for reuse. A name lookup returns the existing panel, or
 * makes a new object under the root with the component whose type has that name and adds it to the
 * list. The panel is then activated. HideAll deactivates every kept panel, and DestroyAll destroys
 * and forgets them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

class BKPanelManager
{
    private Transform m_root;
    private List<BKPanel> m_panels = new List<BKPanel>();

    internal BKPanelManager(Transform a_root)
    {
        m_root = a_root;
    }

    internal BKPanel DisplayPanelWithName(string a_name)
    {
        BKPanel panel = m_panels.Find(p => p.name == a_name);
        if (panel == null)
        {
            GameObject go = new GameObject(a_name);
            go.transform.parent = m_root;
            // The object name and the class name are the same string, which is how later lookups
            // find this panel.
            panel = go.AddComponent(Type.GetType(a_name)) as BKPanel;
            m_panels.Add(panel);
        }
        panel.gameObject.SetActive(true);
        return panel;
    }

    internal BKPanel ShowPanelWithName(string a_name)
    {
        BKPanel panel = DisplayPanelWithName(a_name);
        UITweener tween = panel.GetComponent<UITweener>();
        if (tween)
            tween.PlayForward();
        return panel;
    }

    internal List<T> GetPanelsByType<T>() where T : BKPanel
    {
        // Makes sure a panel named after T exists before collecting every kept panel of that type.
        DisplayPanelWithName(typeof(T).Name);
        return m_panels.OfType<T>().ToList();
    }

    internal void HideAll()
    {
        foreach (BKPanel panel in m_panels)
            panel.gameObject.SetActive(false);
    }

    internal void DestroyAll()
    {
        foreach (BKPanel panel in m_panels)
            UnityEngine.Object.Destroy(panel.gameObject);
        m_panels.Clear();
    }
}
