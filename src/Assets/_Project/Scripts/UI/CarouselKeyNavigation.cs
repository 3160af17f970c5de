/*
 * Routes arrow-key navigation into a carousel. Keys along the carousel's direction step it, with
 * right or down for next and left or up for previous, and return this object so the selection
 * stays put. Keys across the direction fall back to normal UIKeyNavigation.
 */
using UnityEngine;

class CarouselKeyNavigation : UIKeyNavigation
{
    /// <summary>
    /// Must be assigned, since every override reads its Direction.
    /// </summary>
    public CarouselBase carousel = null;

    protected override GameObject GetRight()
    {
        if (carousel.Direction == CarouselBase.DirectionEnum.Horizontal)
        {
            carousel.Next();
            return this.gameObject;
        }

        return base.GetRight();
    }

    protected override GameObject GetLeft()
    {
        if (carousel.Direction == CarouselBase.DirectionEnum.Horizontal)
        {
            carousel.Previous();
            return this.gameObject;
        }

        return base.GetLeft();
    }

    protected override GameObject GetUp()
    {
        if (carousel.Direction == CarouselBase.DirectionEnum.Vertical)
        {
            carousel.Previous();
            return this.gameObject;
        }

        return base.GetUp();
    }

    protected override GameObject GetDown()
    {
        if (carousel.Direction == CarouselBase.DirectionEnum.Vertical)
        {
            carousel.Next();
            return this.gameObject;
        }

        return base.GetDown();
    }
}
