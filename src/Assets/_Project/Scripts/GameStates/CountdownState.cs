/*
 * Timed state that shows CountdownPanel and writes the remaining whole seconds each frame.
 */
using UnityEngine;

public class CountdownState : ATimedState
{
	private CountdownPanel	_panel;
	
	internal override int	stateId { get { return 3; } }
	
	internal override void	Enter()
	{
		base.Enter();
		_panel = Main.instance.ui.panelManager.DisplayPanelWithName("CountdownPanel") as CountdownPanel;
	}
	
	internal override int	UpdateState()
	{
		// Rounds up: with a duration of 5 and 0.2 s elapsed, the label shows 5.
		_panel.label.text = Mathf.CeilToInt(duration - _timeElapsedSinceEnter).ToString();
		return base.UpdateState();
	}
}
