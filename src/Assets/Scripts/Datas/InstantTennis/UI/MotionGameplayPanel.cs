/*
 * Turns the two camera hot spots into swings: Update sends one Throw for the player each time
 * either spot starts Triggering. The stretch components are created in Awake but not read here.
 */
using UnityEngine;

class MotionGameplayPanel : BKPanel
{
    internal HotSpot leftSpot, rightSpot;
    internal UIStretch stretchWidth, stretchOffset;

    private bool m_wasTriggering;

    void Awake()
    {
        leftSpot = AddChild("LeftSpot").AddComponent<HotSpot>();
        rightSpot = AddChild("RightSpot").AddComponent<HotSpot>();
        stretchWidth = AddChild("StretchWidth").AddComponent<UIStretch>();
        stretchOffset = AddChild("StretchOffset").AddComponent<UIStretch>();
    }

    void Update()
    {
        bool isTriggering = leftSpot.HotSpotStatus == HotSpot.EHotSpotState.Triggering || rightSpot.HotSpotStatus == HotSpot.EHotSpotState.Triggering;
        if (isTriggering && !m_wasTriggering)
            (Main.instance.logic.currentGameMode as TennisGameMode).player.SendAction(PlayerChoice.Throw);
        // Keeping last frame's value makes it edge-triggered, so a hand held by Program's
        // `hotspot` command sends one Throw, not one per frame.
        m_wasTriggering = isTriggering;
    }
}
