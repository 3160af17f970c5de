/// <summary>
/// Panel with one count label, starting at "3", that CountdownState rewrites.
/// </summary>
class CountdownPanel : BKPanel
{
    internal UILabel label;

    void Awake()
    {
        label = AddLabel("Count", "3");
    }
}
