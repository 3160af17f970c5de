/*
 * Keeps popups as a stack under the UI root: AddPopup pushes, DismissCurrentPopup removes the
 * newest and DismissAll empties the stack. WorldFloatingTextManager spawns a copy of a prefab that
 * shows text at a world position and is destroyed after lifeTime seconds.
 */
using System.Collections.Generic;
using UnityEngine;

class BKPopupManager
{
    internal Transform root;
    internal WorldFloatingTextManager worldFloatingTextManager = new WorldFloatingTextManager();

    private List<GameObject> m_popups = new List<GameObject>();

    internal BKPopupManager(Transform a_root)
    {
        root = a_root;
    }

    internal bool isShowingPopup { get { return m_popups.Count > 0; } }

    internal void AddPopup(GameObject a_popup)
    {
        a_popup.transform.parent = root;
        m_popups.Add(a_popup);
    }

    internal void DismissCurrentPopup()
    {
        if (m_popups.Count == 0)
            return;
        // Deactivating first hides the popup and runs its OnDisable at once, because Destroy only
        // takes effect at the end of the frame.
        m_popups[m_popups.Count - 1].SetActive(false);
        Object.Destroy(m_popups[m_popups.Count - 1]);
        m_popups.RemoveAt(m_popups.Count - 1);
    }

    internal void DismissAll()
    {
        while (m_popups.Count > 0)
            DismissCurrentPopup();
    }
}

class WorldFloatingTextManager
{
    public float lifeTime = 2f;

    internal GameObject AddWorldFloatingText(string a_text, Vector3 a_position, GameObject a_prefab)
    {
        GameObject go = Object.Instantiate(a_prefab);
        go.transform.position = a_position;
        // The prefab must carry a TextMesh.
        go.GetComponent<TextMesh>().text = a_text;
        Debug.Log("Floating text " + a_text + " at " + a_position);
        Object.Destroy(go, lifeTime);
        return go;
    }
}
