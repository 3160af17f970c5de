/// <summary>
/// Serve hint panel that also creates left and right arrow children, each with a disabled position
/// tween for callers to play.
/// </summary>
class SoloServicePanel : BKPanel
{
    internal TweenPosition leftTween, rightTween;

    void Awake()
    {
        AddLabel("Hint", "Swing to toss the ball, then swing again to serve");
        leftTween = AddTween<TweenPosition>(AddChild("LeftArrow"));
        rightTween = AddTween<TweenPosition>(AddChild("RightArrow"));
    }
}
