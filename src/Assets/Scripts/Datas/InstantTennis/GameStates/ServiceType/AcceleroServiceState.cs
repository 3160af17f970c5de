/*
 * Service state that shows the motion service panel only when the local player is the server.
 */
using UnityEngine;

class AcceleroServiceState : ATennisServiceState
{	
	private TweenPosition tweenPos;
	
	internal override void Enter()
	{
		base.Enter();
		
		if(isServing)
		{
			Main.instance.ui.panelManager.ShowPanelWithName("MotionServicePanel");
		}
	}
	
	internal override void Exit()
	{
		base.Exit();
	}
}
