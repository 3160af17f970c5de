/*
 * Intro screen before motion calibration, with state id 2010. It leaves for OutState when a Next
 * event arrives; the handler lives only while the state's events are registered.
 */
using UnityEngine;

class MotionCalibrationIntroState : ATimedState
{
	internal override int stateId { get { return 2010; } }
	
	protected override void RegisterForEvents()
	{
		base.RegisterForEvents();
		
		BKMessageManager.Instance.AddHandler(BKEventType.Next, OnNextPressed);
	}
	protected override void	UnregisterForEvents()
	{
		base.UnregisterForEvents();
		
		BKMessageManager.Instance.RemoveHandler(BKEventType.Next, OnNextPressed);
	}
	
	protected void OnNextPressed(BKEventParameter a_args)
	{
		ExitState(OutState.stateId);
	}
}
