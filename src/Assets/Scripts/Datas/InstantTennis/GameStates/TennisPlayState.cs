/*
 * Runs the rally. Enter shows the score panel, hides the fault arrow and gives the turn to whoever
 * did not hit last. "Action" messages return the ball when the sender has the turn, and "Out"
 * scores the point and schedules the next state. That exit waits timeAfterPoint so the fault arrow
 * stays visible, and UpdateState performs it.
 */
using UnityEngine;

/// <summary>
/// The rally: the player whose turn it is returns the ball; a ball out or bouncing twice ends the point.
/// </summary>
class TennisPlayState : AInstantTennisState
{
	public float	timeAfterPoint = 1.5f;
	
	protected int			_throwMessage = (int)PlayerChoice.Throw;
	protected GameObject	faultArrow;
	
	/// <summary>
	/// 0 while the rally is live; otherwise the point is over, hits are ignored, and this id is
	/// entered once the delay passes.
	/// </summary>
	private int				_stateAfterPoint;
	private float			_pointEndTime;
	
	internal override int	stateId { get { return 2; } }
	
	internal override void	Enter()
	{
		base.Enter();
		
		Main.instance.ui.panelManager.DisplayPanelWithName("ScorePanel");
		faultArrow = gameMode.faultArrow;
		faultArrow.SetActive(false);
		_stateAfterPoint = 0;
		// After the player serves, lastHitter is the player, so the opponent has the turn.
		gameMode.player.hasTurn = gameMode.ball.lastHitter != gameMode.player;
		gameMode.opponent.hasTurn = !gameMode.player.hasTurn;
		gameMode.LogStateEvent("Play");
	}
	
	internal override int	UpdateState()
	{
		if (_stateAfterPoint != 0 && _timeElapsedSinceEnter >= _pointEndTime)
			ExitState(_stateAfterPoint);
		return base.UpdateState();
	}
	
	protected override void	RegisterForEvents()
	{
		base.RegisterForEvents();
		
		BKMessageManager.Instance.AddHandler("Action", ReceiveMessage);
		BKMessageManager.Instance.AddHandler("Out", OnBallOut);
	}
	
	protected override void	UnregisterForEvents()
	{
		base.UnregisterForEvents();
		
		BKMessageManager.Instance.RemoveHandler("Action", ReceiveMessage);
		BKMessageManager.Instance.RemoveHandler("Out", OnBallOut);
	}
	
	internal virtual void	ReceiveMessage(BKEventParameter a_args)
	{
		Player hitter = a_args.senderObject as Player;
		// Reset for any sender before the checks, so the AI can act again even when its action is
		// refused.
		hitter.aiPlayer.isAnimationDone = true;
		if (!hitter.hasTurn || !gameMode.ball.isMoving || _stateAfterPoint != 0)
			return;
		// A ball hit before it bounces is passed as a fault, so Ball sends it Out at its first
		// bounce.
		gameMode.ball.Hit(hitter, gameMode.ball.bounces == 0);
		BKMessageManager.Instance.Broadcast("SwitchTurn", new BKEventParameter());
	}
	
	internal virtual void	ReceiveOutMessage(BKEventParameter a_args)
	{
		HitLineOutData data = a_args.parameter as HitLineOutData;
		faultArrow.transform.position = data.position;
		faultArrow.SetActive(true);
	}
	
	private void	OnBallOut(BKEventParameter a_args)
	{
		ReceiveOutMessage(a_args);
		
		// A second bounce means the last hitter wins, Out means they lose; the player wins when
		// that matches being the last hitter, e.g. an opponent's ball Out gives false == false, a
		// player point.
		bool hitterWins = (a_args.parameter as HitLineOutData).hitType == EBallHitType.SecondBounce;
		bool playerWins = hitterWins == (gameMode.ball.lastHitter == gameMode.player);
		// Match over goes to state 4, otherwise back to OutState.
		_stateAfterPoint = gameMode.ScorePoint(playerWins) ? 4 : OutState.stateId;
		_pointEndTime = _timeElapsedSinceEnter + timeAfterPoint;
	}
}
