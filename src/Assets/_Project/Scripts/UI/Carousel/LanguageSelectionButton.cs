/*
 * Carousel entry for one language: Init takes the flag sprite name and the language key from the
 * data, and each broadcast carries that key in strArg.
 */
using UnityEngine;

class LanguageSelectionButton : CarouselButton
{
    private string m_language;
    private UISprite m_flag;

    protected override void BroadcastEvent(BKEventParameter args)
    {
        args.strArg = m_language;
        base.BroadcastEvent(args);
    }

    internal void Init(LanguageSelectionButtonData a_data)
    {
        // flagAtlasName is used as the sprite name, not as an atlas.
        if (sprite)
            sprite.spriteName = a_data.flagAtlasName;
        m_language = a_data.languageKey;
    }
}

public class LanguageSelectionButtonData
{
    internal string languageKey;
    internal string flagAtlasName;

    public LanguageSelectionButtonData()
    {
    }
}
