using UnityEngine;

/// <summary>
/// Abstract State for manipulating game flow.
/// </summary>
abstract class ATennisServiceState : AInstantTennisState
{
	public float 		timeDisplayNewSet = 1.5f;
	
	private float		_currentTimer;
	private float		_timeWhitVisualFeedBack = 1.5f;
	
	internal override int	stateId { get { return 1; } }
	
	protected bool				isServing;
	protected bool				isTimeToPress;
	protected float				acceptanceTime;
	
	protected Player			serverPlayer;
	protected Player			otherPlayer;
	protected Ball				ball;
	
	private ScorePanel			_scorePanel;
	
	private TPPlayerData		playerData;
	
	private DisplayNewSetPanel	_displayNewSetPanel;

	/// <summary>
	/// Launch all initialization steps 
	/// </summary>
	internal override void	Enter()
	{
		base.Enter();

		if(gameMode.musicChannel != -1)
		{
			Main.instance.sound.StopMusicOnChannel(gameMode.musicChannel, true);
			gameMode.musicChannel = -1;
		}
		
		if(ball == null)
			ball = gameMode.ball;
		
		ball.isMoving = false;
		
		InitScorePanel();
		SetSnapshotPicture();
		ChooseServer();
		//Initialize the player & opponent
		InitPlayers();

		InitSet();

		ball.InitBallTable(serverPlayer);

		if(gameMode.confettiPS != null)
		{
			foreach(TweenPosition tweenPos in gameMode.confettiPS)
			{
				tweenPos.ResetToBeginning();
				tweenPos.enabled = false;
			}
		}
		gameMode.LogStateEvent("Service");

		PowerPanel powerPanel = Main.instance.ui.panelManager.DisplayPanelWithName("PowerPanel") as PowerPanel;
		powerPanel.OnChangeState();
	}
	
	/// <summary>
	/// Test if score is a game point for one of the two player
	/// </summary>
	private bool	IsGamePoint(bool forPlayer1)
	{
		if(forPlayer1)
			return (gameMode.scoreProcessing.playerScore.points + 1 >= 4 && (gameMode.scoreProcessing.playerScore.points + 1) - (gameMode.scoreProcessing.opponentScore.points) >= 2);
		else
			return (gameMode.scoreProcessing.opponentScore.points + 1 >= 4 && (gameMode.scoreProcessing.opponentScore.points + 1) - (gameMode.scoreProcessing.playerScore.points) >= 2);
	}
	
	/// <summary>
	/// Main loop. Handle player's turn beginning, timeout, player's live state.
	/// Wait for inputs to call either try or basic shoot.
	/// </summary>
	internal override int	UpdateState()
	{

		if(isTimeToPress)
		{
			acceptanceTime += Time.deltaTime;

			if(acceptanceTime >= timeDisplayNewSet)
			{
				isTimeToPress = false;
				_displayNewSetPanel.DoVisibleSequence();
			}
		}

		switch (serverPlayer.serveState)
		{
			case Player.ServingState.Waiting:
			    if(_timeElapsedSinceEnter > 0.5f)
					serverPlayer.serveState = Player.ServingState.Preparing;
				break;

			case Player.ServingState.Preparing:
				serverPlayer.holdingTime += Time.deltaTime;
			    break;
							
			case Player.ServingState.Go:
				ServiceGoStep();
				break;
							
			case Player.ServingState.GoButFailed:
				if(serverPlayer.goButtonIsPlaying == false)
					ExitState(OutState.stateId);
				break;
							
			case Player.ServingState.Failed:
				_currentTimer += Time.deltaTime;
				if (_currentTimer > _timeWhitVisualFeedBack) 
				{
					_currentTimer = 0;
					serverPlayer.serveState = Player.ServingState.Preparing;
				}
				break;
		}

		return base.UpdateState();
	}
	
	/// <summary>
	/// End of the state, Reset all variables for next state
	/// </summary>
	internal override void	Exit()
	{
		base.Exit();

		ball.justHitByPlayer = false;
		_scorePanel.UpdatePowerLevelPips((int)gameMode.ball.currentPowerLevel);
	}
	
	/// <summary>
	/// Frame by frame code for Go, payer tell if he is ready or not.
	/// </summary>
	protected virtual void ServiceGoStep()
	{
		if(ball.isControlledByPlayer)
		{
			ball.transform.parent = serverPlayer.leftHand;
			ball.transform.localPosition = Vector3.zero;
			serverPlayer.spriteHolder.ToggleServiceParticles();
			serverPlayer.serveState = Player.ServingState.Preparing;
			serverPlayer.holdingTime = 0;
		}
	}
	
	protected virtual void ServiceAction()
	{
		if(serverPlayer.serveState == Player.ServingState.Preparing)
			serverPlayer.SubmitReadyForServing();
		else if(serverPlayer.serveState == Player.ServingState.Go)
			serverPlayer.SubmitGoForServing();
	}
	
	/// <summary>
	/// Move players to their right position and set some vars.
	/// </summary>
	private void InitPlayers()
	{
		//Switch player position
		serverPlayer.isLeft = !serverPlayer.isLeft;

		InitServer();
		InitOtherPlayer();

		serverPlayer.transform.position = serverPlayer.instantTennisPos.GetPosition(serverPlayer.isLeft);
		otherPlayer.transform.position = otherPlayer.instantTennisPos.GetPosition(serverPlayer.isLeft);
		serverPlayer.isServing = true;
		otherPlayer.isServing = false;
	}

	private void InitServer() 
	{
		serverPlayer.ResetPlayer();

		serverPlayer.spriteHolder.IdleChoosed(1);
		serverPlayer.serveState = Player.ServingState.Waiting;
		serverPlayer.aiPlayer.Init();
	}

	private void InitOtherPlayer() 
	{
		otherPlayer.ResetPlayer();

		otherPlayer.spriteHolder.IdleChoosed(0);
		otherPlayer.serveState = Player.ServingState.Waiting;
		otherPlayer.aiPlayer.Init();
	}
	
	/// <summary>
	/// Chose server and set serverPlayer & otherPlayer.
	/// </summary>
	private void ChooseServer()
	{
		bool playerServes = (gameMode.setCount % 2 == 0);
		bool playerIsServing = (gameMode.firstServerIsPlayer) ? playerServes : !playerServes;

		_scorePanel.SetPlayerOnLeft(playerIsServing);

		serverPlayer = (playerIsServing) ? gameMode.player : gameMode.opponent;
		otherPlayer = (playerIsServing) ? gameMode.opponent : gameMode.player;
		isServing = serverPlayer == gameMode.player;
	}
	/// <summary>
	/// Initialize score panel and score value
	/// </summary>
	private void InitScorePanel()
	{
		_scorePanel = Main.instance.ui.panelManager.DisplayPanelWithName("ScorePanel") as ScorePanel;
		_scorePanel.UpdatePowerLevelPips(0);
		_scorePanel.velocityGroup.PlayForward();
		_scorePanel.SetFacesProfil(gameMode.player.gladiator.spriteFaceName, gameMode.opponent.gladiator.spriteFaceName);
		_scorePanel.SetScores(gameMode.scoreProcessing.playerScore, gameMode.scoreProcessing.opponentScore);
	}
	
	private void InitSet()
	{
		// Set window if beginning of new set
		if(gameMode.needNewSetPanel)
		{
			gameMode.needNewSetPanel = false;
			InitNewSet();
		}
		else
		{
			//Display set point or game point stuff
			bool showSound = false;
			TennisScore score = new TennisScore();
			if (IsGamePoint(true)) 
			{
				showSound = true;
				score = gameMode.scoreProcessing.playerScore;
			}
			else if(IsGamePoint(false)) 
			{
				showSound = true;
				score = gameMode.scoreProcessing.opponentScore;
			} 
			if(showSound)
			{
				if(gameMode.CheckIfMatchPoint(score))
				{
					Main.instance.sound.PlaySoundWithName("SFX_MatchPoint");
				}
				else
					Main.instance.sound.PlaySoundWithName("SFX_GamePoint");
			}
		}
	}

	private void InitNewSet()
	{
		isTimeToPress = true;
		acceptanceTime = 0.0f;
		
		_displayNewSetPanel = Main.instance.ui.panelManager.ShowPanelWithName("DisplayNewSetPanel") as DisplayNewSetPanel;
		_displayNewSetPanel.label.text = "Set " + (gameMode.setCount + 1).ToString();
	}
	
	private void		SetSnapshotPicture()
	{
		playerData = Main.instance.data.dataManager.GetPlayerData();
		if(playerData.GetSnapshot() != null)
			_scorePanel.Setup(playerData.GetSnapshot(), 0);
	}
	
	protected override void			RegisterForEvents()
	{
		base.RegisterForEvents();
		
		BKMessageManager.Instance.AddHandler("Action", OnActionReceived);
	}
	
	protected override void UnregisterForEvents()
	{
		base.UnregisterForEvents();
		
		BKMessageManager.Instance.RemoveHandler("Action", OnActionReceived);
	}
	
	internal void	OnActionReceived(BKEventParameter a_args)
	{
		if(!isTimeToPress)
		{
			Player receiver = a_args.senderObject as Player;
			PlayerChoice choice = (PlayerChoice)(int)a_args.parameter;
			if(receiver != null)
			{
				receiver.aiPlayer.isAnimationDone = true;
				if(receiver.Equals(serverPlayer))
					ServiceAction();
				else
				{
					otherPlayer.SubmitGoForServing(choice);
				}
			}
			else
			{
				#if UNITY_EDITOR
				Debug.LogError("Instant Tennis ATennisServiceState - Incorrect senderObject : not a Player");
				#endif
			}
		}
	}
}
