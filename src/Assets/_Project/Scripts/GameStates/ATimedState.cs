public abstract class ATimedState : AGameState
{
	public float	duration = 5f;
	
	internal override int	UpdateState()
	{
		if (_timeElapsedSinceEnter >= duration)
			ExitState(OutState.stateId);
		return base.UpdateState();
	}
}
