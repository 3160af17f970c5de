/*
 * Base state: Enter resets the timer and sets the pending id to the state's own stateId.
 * UpdateState adds the frame time and returns the pending id, and ExitState changes that id so the
 * owning mode switches states on its next Update.
 */
using UnityEngine;

public abstract class AGameState : MonoBehaviour
{
	internal AGameState		OutState;
	internal AGameMode		_gameMode;
	
	protected float			_timeElapsedSinceEnter;
	private int				_nextStateId;
	
	internal abstract int	stateId { get; }
	
	internal virtual bool	itUsesAnimatorControlledCamera { get { return false; } }
	internal virtual bool	itCanBePaused { get { return false; } }
	internal virtual bool	itUsesCameraManager { get { return true; } }
	
	internal virtual void	Enter()
	{
		_timeElapsedSinceEnter = 0f;
		_nextStateId = stateId;
		RegisterForEvents();
	}
	
	internal virtual int	UpdateState()
	{
		_timeElapsedSinceEnter += Time.deltaTime;
		return _nextStateId;
	}
	
	internal virtual void	Exit()
	{
		UnregisterForEvents();
	}
	
	protected virtual void	RegisterForEvents()
	{
	}
	
	protected virtual void	UnregisterForEvents()
	{
	}
	
	protected void	ExitState(int a_stateId)
	{
		_nextStateId = a_stateId;
	}
}
