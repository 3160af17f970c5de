/// <summary>
/// State that can show a named panel on Enter and, after duration seconds, requests OutState's id;
/// OutState must be set by then.
/// </summary>
public abstract class ATimedState : AGameState
{
	public float	duration = 5f;
	public string	panelName;
	
	internal override void	Enter()
	{
		base.Enter();
		if (!string.IsNullOrEmpty(panelName))
			Main.instance.ui.panelManager.DisplayPanelWithName(panelName);
	}
	
	internal override int	UpdateState()
	{
		if (_timeElapsedSinceEnter >= duration)
			ExitState(OutState.stateId);
		return base.UpdateState();
	}
}
