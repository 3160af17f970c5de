/// <summary>
/// Calibration panel that shows a hint and creates four HotSpot children: two for raised hands and
/// two for hits. IsLeftUp and IsRightUp return true only while the matching raised-hand hotspot's
/// status is Triggering.
/// </summary>
class TennisCalibrationPanel : BKPanel
{
    internal HotSpot leftUpHotspot, rightUpHotspot;
    internal HotSpot leftHitHotspot, rightHitHotspot;

    void Awake()
    {
        AddLabel("Hint", "Raise your left hand and swing, then your right");
        leftUpHotspot = AddChild("LeftUp").AddComponent<HotSpot>();
        rightUpHotspot = AddChild("RightUp").AddComponent<HotSpot>();
        leftHitHotspot = AddChild("LeftHit").AddComponent<HotSpot>();
        rightHitHotspot = AddChild("RightHit").AddComponent<HotSpot>();
    }

    internal bool IsLeftUp()
    {
        return leftUpHotspot.HotSpotStatus == HotSpot.EHotSpotState.Triggering;
    }

    internal bool IsRightUp()
    {
        return rightUpHotspot.HotSpotStatus == HotSpot.EHotSpotState.Triggering;
    }
}
