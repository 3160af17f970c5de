/*
 * Calibration state that steps through a list. A subclass's UpdateForm reports a finished gesture,
 * and ApplyForm then advances to the next step and marks the state done after the last one.
 */
using System.Collections.Generic;

public enum CALType
{
	LeftTennis,
	RightTennis,
}

public class CalibrationStep
{
	internal CALType	type;
}

public class BKCalibrationState : AGameState
{
	internal List<CalibrationStep>	steps = new List<CalibrationStep>();
	protected int					_currentStep;
	private bool					_isDone;
	
	internal override int	stateId { get { return 2012; } }
	
	internal override void	Enter()
	{
		base.Enter();
		_currentStep = 0;
		_isDone = false;
	}
	
	internal override int	UpdateState()
	{
		if (!_isDone && UpdateForm())
			_isDone = ApplyForm();
		return base.UpdateState();
	}
	
	internal virtual bool	UpdateForm()
	{
		return false;
	}
	
	internal virtual bool	ApplyForm()
	{
		++_currentStep;
		// With two steps, the second call returns true; with an empty list, the first call does.
		return _currentStep >= steps.Count;
	}
}
