/// <summary>
/// Result panel with no members of its own; all its behaviour comes from AResultPanel.
/// </summary>
class SoloResultPanel : AResultPanel
{
}
