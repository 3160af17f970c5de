/// <summary>
/// Builds a panel holding one hint label about charging a serve.
/// </summary>
class PowerPanel : BKPanel
{
    void Awake()
    {
        AddLabel("Hint", "Hold still to charge your serve, then swing");
    }
}
