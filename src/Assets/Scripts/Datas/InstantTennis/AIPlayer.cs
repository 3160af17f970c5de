/*
 * Drives the non-human player. Update does nothing for a human, or while its last action has not
 * yet been answered through isAnimationDone. During a service state it serves by timing; during a
 * rally it returns a ball that has bounced once after a random reaction delay. Every action goes
 * through Player.SendAction, the same broadcast a human swing uses.
 */
using UnityEngine;

/// <summary>
/// Plays for the computer's player: serves, then returns the ball after a reaction time that can be too late.
/// </summary>
class AIPlayer : MonoBehaviour
{
	public float	serveHoldingTime = 1.5f;
	public float	minReactionTime = 0.2f;
	public float	maxReactionTime = 1.1f;
	
	internal Player	player;
	/// <summary>
	/// Cleared by Act and set back when TennisPlayState receives an Action, so the AI sends at most
	/// one action per answer.
	/// </summary>
	internal bool	isAnimationDone = true;
	
	/// <summary>
	/// -1 means no countdown is running.
	/// </summary>
	private float	_reactionTime = -1f;
	
	internal void	Init()
	{
		isAnimationDone = true;
		_reactionTime = -1f;
	}
	
	void Update()
	{
		if (player.isHuman || !isAnimationDone)
			return;
		AGameState state = player.gameMode.currentState;
		Ball ball = player.gameMode.ball;
		if (state is ATennisServiceState)
		{
			// Serves while Preparing once held longer than serveHoldingTime, or in Go once the
			// tossed ball's timer passes 0.5 s.
			if (player.isServing && (player.serveState == Player.ServingState.Preparing && player.holdingTime > serveHoldingTime ||
				player.serveState == Player.ServingState.Go && ball.currentTimer > 0.5f))
				Act();
		}
		else if (state is TennisPlayState && player.hasTurn && ball.isMoving && ball.bounces == 1)
		{
			// The first frame after the first bounce draws a delay, later frames count it down; a
			// 0.4 s draw takes about 12 frames at 30 fps.
			if (_reactionTime < 0f)
				_reactionTime = Random.Range(minReactionTime, maxReactionTime);
			else if ((_reactionTime -= Time.deltaTime) <= 0f)
				Act();
		}
	}
	
	private void	Act()
	{
		isAnimationDone = false;
		_reactionTime = -1f;
		player.SendAction(PlayerChoice.Throw);
	}
}
