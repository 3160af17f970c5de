/*
 * Solo service: when the player serves, it shows the service panel and plays the tween for the
 * server's side from its start. Exit plays that tween back.
 */
using UnityEngine;

class SoloServiceState : ATennisServiceState
{	
	[SerializeField]
	private bool isItRight = false;
	
	private	TweenPosition tweenPos;
	
	internal override void Enter()
	{
		base.Enter();
		
		if(isServing)
		{
			SoloServicePanel servicePanel = Main.instance.ui.panelManager.ShowPanelWithName("SoloServicePanel") as SoloServicePanel;
			tweenPos = (serverPlayer.isLeft) ? servicePanel.leftTween : servicePanel.rightTween;
			tweenPos.Sample(0.0f, false);
			tweenPos.PlayForward();
		}
	}
	
	internal override void	Exit()
	{
		base.Exit();
		
		// isServing still holds the value set in Enter, so only a tween that was started is
		// reversed.
		if(isServing)
		{
			if(tweenPos)
				tweenPos.PlayReverse();
		}
	}
}
