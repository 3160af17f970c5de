using UnityEngine;

/// <summary>
/// Every enabled CarouselBase handles these events, so all of them step together.
/// </summary>
class CarouselEventKeyNavigation : UIKeyNavigation
{
    //when overriding UIKeyNavigation events, the function must return the object to select / select everything if no object changes
    
    protected override GameObject GetRight ()
    {   
        BKMessageManager.Instance.Broadcast(BKEventType.CarouselNext);
        return gameObject;
    }

    protected override GameObject GetLeft ()
    {
        BKMessageManager.Instance.Broadcast(BKEventType.CarouselPrevious);
        return gameObject;
    }
}
