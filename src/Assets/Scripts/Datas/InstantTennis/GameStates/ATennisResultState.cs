/*
 * Shows the end-of-match result for tennis and waits for the player's choice. Enter freezes the
 * ball, moves both players to their mid-court spots, works out the winner from sets won and puts
 * the result panel up. UpdateState starts counting time only after the "ResultReady" event
 * arrives. Once timeToWait has passed, it fills the panel and shows it, just once, and sets
 * isCameraReady, which derived states use to start their own result animations. PlayAgain resets
 * the game and leaves for OutState; Back and BackToMenu both leave for the game mode's exit state.
 */
using UnityEngine;

    /// <summary>
    /// Base class for a state that displays match result. Handle ui events callbacks
    /// (Play Again buttons, Menu buttons etc...) and wait for panel Tween animations
    /// to finish before going to next state.
    /// </summary>
abstract class ATennisResultState : AInstantTennisState
{
	/// <summary>
	/// Seconds counted from the "ResultReady" event, not from Enter, before the panel is filled and
	/// shown.
	/// </summary>
	[Tooltip("Time to wait to display final score after camera is no longer behind you")]
	public float	timeToWait = 3.0f;
	
	protected	AResultPanel	resultPanel;
	protected abstract string ResultPanelName { get;}
	
	protected Player	player; // cached references for convenience
	protected Player	opponent;

	protected float		timeElapsed;
	protected bool		_isResultProcessed;
	
	/// <summary>
	/// Set once the wait ends; it also stops timeElapsed from growing.
	/// </summary>
	protected bool		isCameraReady;
	protected bool		isPlayer1Winner;
	
	/// <summary>
	/// Set by OnReady; until then timeElapsed stays at zero, so the panel cannot appear.
	/// </summary>
	protected bool		_isUpdateDone;
	
	protected abstract string GetResultText();
	
	internal override bool	itUsesAnimatorControlledCamera
	{ // CameraManager won't control camera during this state
		get {return false;}
	}
	
	internal override int stateId 
	{
		get {return 4;}
	}
	
	internal override void	Enter()
	{
		base.Enter();
		
		// Drops the ball to table height and makes it kinematic, so physics no longer moves it
		// while the result is shown.
		gameMode.ball.transform.position = new Vector3(gameMode.ball.transform.position.x, gameMode.ball.tableHeight, gameMode.ball.transform.position.z);
		gameMode.ball.GetComponent<Rigidbody>().isKinematic = true;
		
		player = gameMode.player;
		opponent = gameMode.opponent;
		isPlayer1Winner = IsWinnerPlayerOne();
		
		player.transform.position = player.instantTennisPos.midCenter;
		opponent.transform.position = opponent.instantTennisPos.midCenter;
		player.spriteHolder.SetWinnerLooserBallCount(isPlayer1Winner);
		opponent.spriteHolder.SetWinnerLooserBallCount(!isPlayer1Winner);
		
		timeElapsed = 0f;
		
		_isResultProcessed = false;
		isCameraReady = false;
		_isUpdateDone = false;
		gameMode.LogStateEvent("Result");
		
		resultPanel = Main.instance.ui.panelManager.DisplayPanelWithName(ResultPanelName) as AResultPanel;
		// The level-up object is hidden at entry; derived states decide whether to show level-up
		// content.
		if(resultPanel.levelUpGo.activeSelf)
			resultPanel.levelUpGo.SetActive(false);
		resultPanel.OnChangeState();
	}
	
	internal override int	UpdateState()
	{
		if(!isCameraReady)
		{
			if(_isUpdateDone)
				timeElapsed += Time.deltaTime;
		}
		
		// With the default 3 s, the panel appears on the first frame after more than 3 s have
		// built up since "ResultReady".
		if(timeElapsed > timeToWait && !isCameraReady)
		{
			isCameraReady = true;
			SetPanel();
			Main.instance.ui.panelManager.ShowPanelWithName(ResultPanelName);
			
		}
		
		return base.UpdateState();
	}
	
	internal override void	Exit()
	{
		base.Exit();
	}

	protected override void			RegisterForEvents()
	{
		base.RegisterForEvents();
		
		BKMessageManager.Instance.AddHandler(BKEventType.PlayAgain, OnPlayAgain);
		BKMessageManager.Instance.AddHandler(BKEventType.BackToMenu, OnBackToMenu);
		BKMessageManager.Instance.AddHandler(BKEventType.Back, OnBackToMenu);
		BKMessageManager.Instance.AddHandler("ResultReady", OnReady);
	}

	protected override void UnregisterForEvents()
	{
		base.UnregisterForEvents();
		
		BKMessageManager.Instance.RemoveHandler(BKEventType.PlayAgain, OnPlayAgain);
		BKMessageManager.Instance.RemoveHandler(BKEventType.BackToMenu, OnBackToMenu);
		BKMessageManager.Instance.RemoveHandler(BKEventType.Back, OnBackToMenu);
		BKMessageManager.Instance.RemoveHandler("ResultReady", OnReady);
	}
	
	protected virtual void OnBackToMenu(BKEventParameter a_args)
	{
		ExitState(gameMode.ExitState.stateId);
	}

	/// <summary>
	/// Resets the game before leaving, so the next state starts from a fresh score.
	/// </summary>
	protected virtual void OnPlayAgain(BKEventParameter a_args)
	{
		gameMode.ResetGame();
		ExitState(OutState.stateId);
	}
	
	protected virtual void OnReady(BKEventParameter a_args)
	{
		_isUpdateDone = true;
	}
	
	/// <summary>
	/// Reads only the first three set slots and needs more than one win: {true,false,true} gives 2,
	/// so player one wins; {true,false,false} gives 1, so the player loses.
	/// </summary>
	private bool	IsWinnerPlayerOne()
	{
		int playerSetCount = 0;
		
		for(int i = 0; i < 3; ++i)
		{
			if (gameMode.scoreProcessing.playerScore.setsWon[i] == true)
				++playerSetCount;
		}
		return playerSetCount > 1;
	}
	
	protected virtual void SetPanel()
	{
		resultPanel.SetResult(gameMode.scoreProcessing.playerScore,
		                      gameMode.scoreProcessing.opponentScore,
		                      GetResultText(),
		                      gameMode.setCount);
	}
}
