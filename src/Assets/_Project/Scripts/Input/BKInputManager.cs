/*
 * Records the active input device type and keeps input objects per type; only a smart watch object
 * is created here.
 */
using System.Collections.Generic;
using UnityEngine;

public enum BKInputDeviceType
{
	Remote,
	SmartWatch,
	Motion,
}

public enum EInputAction
{
	Flap,
}

class BKInputManager
{
	internal Dictionary<BKInputDeviceType, object>	inputsByType = new Dictionary<BKInputDeviceType, object>
	{
		{ BKInputDeviceType.SmartWatch, new SmartWatchInput() },
	};
	
	internal BKInputDeviceType	currentInputType = BKInputDeviceType.Remote;
	
	internal bool isMotionInput { get { return currentInputType == BKInputDeviceType.Motion; } }
	internal bool isKeyNavigationInput { get { return currentInputType == BKInputDeviceType.Remote; } }
	
	internal float GetDataValue(EInputAction a_action)
	{
		// Returns the hands distance whatever action is asked for.
		return MotionSkeleton.handsDistance;
	}
}
