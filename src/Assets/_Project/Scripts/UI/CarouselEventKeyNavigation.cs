using UnityEngine;
using A;

class CarouselEventKeyNavigation : UIKeyNavigation
{
    //when overriding UIKeyNavigation events, the function must return the object to select / select everything if no object changes
    
    protected override GameObject GetRight ()
    {   
        A.ee<A.fv>.dlw.bww.agm(BKEventType.CarouselNext);
        return gameObject;
    }

    protected override GameObject GetLeft ()
    {
        A.ee<A.fv>.dlw.bww.agm(BKEventType.CarouselPrevious);
        return gameObject;
    }
}
