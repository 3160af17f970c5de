/// <summary>
/// Shows the camera hint and a Next button that raises the Next event.
/// </summary>
class MotionCalibrationIntroPanel : BKPanel
{
    void Awake()
    {
        AddLabel("Hint", "Stand in front of the camera: raise a hand, then swing it");
        AddButton("Next", BKEventType.Next);
    }
}
