/*
 * Base for carousel entries. Awake moves every child under a new ScalableParent object.
 * SetScalable hides the entry by shrinking that parent to near zero, or shows it again at full
 * scale. While an entry is hidden its clicks and presses are dropped, but drags are still sent up
 * to the carousel.
 */
using UnityEngine;

abstract class CarouselButton : BKAEventButton
{
    public UILabel label;
    public UISprite sprite;
    
    private GameObject m_scalableParentGo = null;
    private bool m_scalable = true;
    
    protected virtual void Awake()
    {
        m_scalableParentGo = new GameObject("ScalableParent");
        m_scalableParentGo.transform.parent = transform;
        m_scalableParentGo.transform.localPosition = Vector3.zero;
        m_scalableParentGo.transform.localScale = Vector3.one;
        m_scalableParentGo.transform.localRotation = Quaternion.identity;
        
        System.Collections.Generic.List<Transform> tmp = new System.Collections.Generic.List<Transform>();
        Transform tr = null;
        // Children are gathered first and reparented afterwards, since moving them inside this
        // loop would shift the child indices; the new parent itself is skipped.
        for (int i = 0; i < transform.childCount; ++i)
        {
            tr = transform.GetChild(i);
            if (tr != m_scalableParentGo.transform)
            {
                tmp.Add(tr);
            }
        }
        
        for (int i = 0; i < tmp.Count; ++i)
        {
            tmp[i].parent = m_scalableParentGo.transform;
        }
    }
    
    protected override void OnClick()
    {
        if (m_scalable == true)
            base.OnClick();
    }

    protected void OnDrag(Vector2 Delta)
    {
        SendMessageUpwards("Dragging", Delta, SendMessageOptions.DontRequireReceiver);
    }

    protected void OnPress(bool Pressing)
    {
        if (m_scalable == true)
            SendMessageUpwards("Pressing",Pressing,SendMessageOptions.DontRequireReceiver);
    }

    internal void SetScalable(bool value)
    {
        // m_scalable starts true, so a first SetScalable(true) changes nothing, and a call made
        // before Awake creates the parent has no effect.
        if (value != m_scalable)
        {
            if (m_scalableParentGo != null)
            {
                if (value)
                {
                    m_scalableParentGo.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                }
                else
                {
                    m_scalableParentGo.transform.localScale = new Vector3(0.0001f,0.0001f,0.0001f);
                }
                
                m_scalable = value;
            }
        }
    }
   
}
