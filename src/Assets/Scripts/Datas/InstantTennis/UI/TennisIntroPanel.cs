/*
 * Intro panel holding two face widgets and a Next button. Each widget gets a disabled scale tween,
 * and tweeners holds them with the left one first. GladiatorWidget turns its own object into a
 * label whose colour and text can be set.
 */
using UnityEngine;

class TennisIntroPanel : BKPanel
{
    internal UITweener[] tweeners;
    internal GladiatorWidget playerLeftWidget, playerRightWdiget;

    void Awake()
    {
        playerLeftWidget = AddChild("LeftGladiator").AddComponent<GladiatorWidget>();
        playerRightWdiget = AddChild("RightGladiator").AddComponent<GladiatorWidget>();
        tweeners = new UITweener[] { AddTween<TweenScale>(playerLeftWidget.gameObject), AddTween<TweenScale>(playerRightWdiget.gameObject) };
        AddButton("Next", BKEventType.Next);
    }
}

class GladiatorWidget : MonoBehaviour
{
    private UILabel m_face;

    void Awake()
    {
        m_face = gameObject.AddComponent<UILabel>();
    }

    /// <summary>
    /// Needs Awake to have run first, because m_face is only created there.
    /// </summary>
    internal void SetupGladiator(Color a_color, string a_face)
    {
        m_face.color = a_color;
        m_face.text = a_face;
    }
}
