/// <summary>
/// Builds a panel holding one hint label for the motion-controlled serve.
/// </summary>
class MotionServicePanel : BKPanel
{
    void Awake()
    {
        AddLabel("Hint", "Swing to toss the ball: the serve follows");
    }
}
