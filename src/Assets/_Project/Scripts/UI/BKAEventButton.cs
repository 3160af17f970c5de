/*
 * Button that, on click, broadcasts its event type and strArg through the message bus under
 * eventKey, or under the type's name when the key is empty. When triggerOnlyOnce is set, every
 * click after the first is ignored.
 */
using UnityEngine;

public class BKAEventButton : MonoBehaviour
{
    public BKEventType eventType;
    public string eventKey = string.Empty;
    public string strArg = string.Empty;
    public bool triggerOnlyOnce = false;

    protected bool _didTrigger = false;

    protected virtual void OnClick()
    {
        if (triggerOnlyOnce && _didTrigger)
            return;
        _didTrigger = true;

        BKEventParameter args = new BKEventParameter();
        args.sender = this;
        args.type = eventType;
        args.strArg = strArg;
        BroadcastEvent(args);
    }

    protected virtual void BroadcastEvent(BKEventParameter args)
    {
        BKMessageManager.Instance.Broadcast(eventKey, args);
    }

    protected virtual void OnEnable()
    {
    }

    protected virtual void OnDisable()
    {
    }
}
