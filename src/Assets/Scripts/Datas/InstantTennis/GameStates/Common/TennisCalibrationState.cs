/*
 * Calibration for tennis that adds two arm-raise steps. Enter switches the motion skeleton to
 * tennis calibration mode before the base setup runs, then shows the calibration panel. UpdateForm
 * judges LeftTennis and RightTennis steps itself and passes all other step types to the base. When
 * ApplyForm succeeds, the state leaves for OutState one second later.
 */
using UnityEngine;

class TennisCalibrationState : BKCalibrationState
{
	protected TennisCalibrationPanel	_panel;
	
	internal override void	Enter()
	{
		MotionSkeleton.setMode(MotionSkeleton.Mode.TennisCalibration);
		
		base.Enter();
		
		_panel = Main.instance.ui.panelManager.DisplayPanelWithName("TennisCalibrationPanel") as TennisCalibrationPanel;
	}
	
	internal override int	UpdateState()
	{
		return base.UpdateState();
	}
	internal override bool		UpdateForm()
	{
		// A tennis step passes only when its arm is up and the matching hit hotspot is Triggering
		// in the same frame.
		if(steps[_currentStep].type == CALType.LeftTennis)
			return IsLeftTennis();
		else if(steps[_currentStep].type == CALType.RightTennis)
			return IsRightTennis();
		else
			return base.UpdateForm();
	}
	
	protected bool	IsLeftTennis()
	{
		if(_panel.IsLeftUp())
		{
			if(_panel.leftHitHotspot.HotSpotStatus == HotSpot.EHotSpotState.Triggering)
				return true;
		}
		return false;
	}
	
	protected bool	IsRightTennis()
	{
		if(_panel.IsRightUp())
		{
			if(_panel.rightHitHotspot.HotSpotStatus == HotSpot.EHotSpotState.Triggering)
				return true;
		}
		return false;
	}
	
	internal override bool	ApplyForm()
	{
		bool result = base.ApplyForm();
		
		if(result)
			Invoke("DelayedStart", 1f);
		
		return result;
	}
	
	public void		DelayedStart()
	{
		ExitState(OutState.stateId);
	}
}
