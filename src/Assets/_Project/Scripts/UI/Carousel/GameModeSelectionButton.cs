/*
 * Puts the button label's current text into strArg before broadcasting the click event.
 */
using UnityEngine;

class GameModeSelectionButton : CarouselButton
{
    protected override void BroadcastEvent(BKEventParameter args)
    {
        if (label)
            args.strArg = label.text;
        base.BroadcastEvent(args);
    }
}
