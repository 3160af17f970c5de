/*
 * Builds and scores a match. Init creates two players, the ball, camera and markers under this
 * object, links the states into a chain whose first state depends on the mode string, and enters
 * it. ScorePoint advances points, games and sets in the shared scoreProcessing, which
 * CheckIfMatchPoint also reads. On application pause it stops time, and it restores time when the
 * resume popup is dismissed.
 */
using UnityEngine;

class TennisGameModeConfig
{
	internal XpData		xpData = new XpData();
	internal Animator	introCamAnimator;
}

class TennisGameMode : AGameMode
{
	internal Player					player;
	internal Player					opponent;
	internal Ball					ball;
	internal CameraManager			cameraManager;
	internal TennisScoreProcessing	scoreProcessing = new TennisScoreProcessing();
	/// <summary>
	/// Index of the set being played into the three-slot per-set arrays.
	/// </summary>
	internal int					setCount;
	internal bool					firstServerIsPlayer = true;
	internal bool					needNewSetPanel;
	internal int					musicChannel = -1;
	internal int					gamesPerSet = 6;
	internal TennisGameModeConfig	cnfGameMode = new TennisGameModeConfig();
	internal TweenPosition[]		confettiPS;
	internal GameObject				ftPrefab;
	internal GameObject				faultArrow;
	internal AGameState				ExitState;
	
	private bool					_isResumePopupShown;
	
	internal TennisGameModeConfig	gameModeConfig { get { return cnfGameMode; } }
	
	internal virtual void	Init(string a_mode)
	{
		player = CreatePlayer("Player", -10f, "face_player", new Color(0.2f, 0.4f, 1f));
		player.isHuman = true;
		opponent = CreatePlayer("Opponent", 10f, "face_cpu", new Color(1f, 0.3f, 0.2f));
		ball = CreateChild("Ball").AddComponent<Ball>();
		ball.gameObject.AddComponent<Rigidbody>();
		ball.gameMode = this;
		cameraManager = CreateChild("Camera").AddComponent<CameraManager>();
		cameraManager.gameMode = this;
		cnfGameMode.introCamAnimator = CreateChild("IntroCamera").AddComponent<Animator>();
		cnfGameMode.introCamAnimator.gameObject.SetActive(false);
		faultArrow = CreateChild("FaultArrow");
		faultArrow.SetActive(false);
		ftPrefab = CreateChild("FloatingText");
		ftPrefab.AddComponent<TextMesh>();
		ftPrefab.SetActive(false);
		confettiPS = new TweenPosition[] { CreateChild("Confetti").AddComponent<TweenPosition>() };
		
		ExitState = AddState<MainMenuState>(null);
		TennisIntroState intro = AddState<TennisIntroState>(null);
		ATennisServiceState service;
		TennisPlayState play;
		// "Motion" uses the motion service and play states, "Accelero" the accelero service, and
		// any other string the solo service; every non-Motion mode plays with SoloPlayState.
		if (a_mode == "Motion")
		{
			service = AddState<MotionServiceState>(null);
			play = AddState<MotionPlayState>(service);
		}
		else
		{
			service = (a_mode == "Accelero") ? AddState<AcceleroServiceState>(null) : AddState<SoloServiceState>(null);
			play = AddState<SoloPlayState>(service);
		}
		// The chain runs intro, then service, then play, and play's point ends return to service.
		service.OutState = play;
		intro.OutState = service;
		AddState<SoloResultState>(service);
		AGameState first = intro;
		// Motion starts at a calibration intro ahead of left and right tennis calibration steps,
		// and Multi at a 3 s countdown; both lead into the intro.
		if (a_mode == "Motion")
		{
			TennisCalibrationState calibration = AddState<TennisCalibrationState>(intro);
			foreach (CALType type in new[] { CALType.LeftTennis, CALType.RightTennis })
				calibration.steps.Add(new CalibrationStep { type = type });
			ATimedState calibrationIntro = AddState<MotionCalibrationIntroState>(calibration);
			calibrationIntro.panelName = "MotionCalibrationIntroPanel";
			first = calibrationIntro;
		}
		else if (a_mode == "Multi")
		{
			ATimedState countdown = AddState<MultiCountdownState>(intro);
			countdown.duration = 3f;
			first = countdown;
		}
		EnterState(first.stateId);
	}
	
	private GameObject	CreateChild(string a_name)
	{
		GameObject go = new GameObject(a_name);
		go.transform.parent = transform;
		return go;
	}
	
	private Player	CreatePlayer(string a_name, float a_side, string a_face, Color a_color)
	{
		Player newPlayer = CreateChild(a_name).AddComponent<Player>();
		newPlayer.gameMode = this;
		newPlayer.spriteHolder = newPlayer.gameObject.AddComponent<PlayerSpriteHolder>();
		newPlayer.spriteHolder.serviceParticles = CreateChild(a_name + "ServiceParticles");
		newPlayer.aiPlayer = newPlayer.gameObject.AddComponent<AIPlayer>();
		newPlayer.aiPlayer.player = newPlayer;
		newPlayer.leftHand = CreateChild(a_name + "LeftHand").transform;
		// The hand is moved under the player, so a ball parented to it follows that player.
		newPlayer.leftHand.parent = newPlayer.transform;
		newPlayer.instantTennisPos = new InstantTennisPositions(a_side);
		newPlayer.gladiator = new Gladiator(a_face, a_color);
		return newPlayer;
	}
	
	internal void	InitNewGame()
	{
		scoreProcessing = new TennisScoreProcessing();
		setCount = 0;
		needNewSetPanel = true;
	}
	
	internal void	ResetGame()
	{
		InitNewGame();
	}
	
	/// <summary>
	/// Scores a point, then the game, the set and the match it completes. Returns true when the match is over.
	/// </summary>
	internal bool	ScorePoint(bool a_playerWins)
	{
		TennisScore winner = a_playerWins ? scoreProcessing.playerScore : scoreProcessing.opponentScore;
		TennisScore loser = a_playerWins ? scoreProcessing.opponentScore : scoreProcessing.playerScore;
		++winner.totalPoints;
		// A game needs at least 4 points and a lead of 2: 4-3 goes on, 5-3 wins and resets both to
		// 0.
		if (++winner.points < 4 || winner.points - loser.points < 2)
			return false;
		winner.points = 0;
		loser.points = 0;
		// A set needs gamesPerSet games and a lead of 2: 6-5 goes on, 7-5 wins it and moves on to
		// the next set slot.
		if (++winner.games[setCount] < gamesPerSet || winner.games[setCount] - loser.games[setCount] < 2)
			return false;
		winner.setsWon[setCount] = true;
		++setCount;
		needNewSetPanel = true;
		// The match ends when the winner holds two sets.
		return winner.SetsWonCount() == 2;
	}
	
	/// <summary>
	/// True when winning the current game wins the match for the given score.
	/// </summary>
	internal bool	CheckIfMatchPoint(TennisScore a_score)
	{
		// The other side is chosen by reference; adding one game, a side with one set won at 5-3
		// gets 6-3 and returns true, while 5-5 gives 6-5 and false.
		TennisScore other = (a_score == scoreProcessing.playerScore) ? scoreProcessing.opponentScore : scoreProcessing.playerScore;
		int games = a_score.games[setCount] + 1;
		return a_score.SetsWonCount() == 1 && games >= gamesPerSet && games - other.games[setCount] >= 2;
	}
	
	internal void	LogStateEvent(string a_name)
	{
		Debug.Log("State " + a_name);
	}
	
	void OnApplicationPause(bool a_isPaused)
	{
		// Time stops even when another popup is already showing, but then no resume popup or
		// handler is added.
		if (a_isPaused && !_isResumePopupShown && currentState != null && currentState.itCanBePaused)
		{
			Time.timeScale = 0f;
			if (Main.instance.ui.popupManager.isShowingPopup)
				return;
			_isResumePopupShown = true;
			MessagePopup.ShowPopup("Pause", "The match is paused.", "Resume", true);
			BKMessageManager.Instance.AddHandler(BKEventType.DismissCurrentPopup, OnResumePressed);
		}
	}
	
	private void	OnResumePressed(BKEventParameter a_args)
	{
		CloseResumePopup();
	}
	
	/// <summary>
	/// Unhooks the dismiss handler, clears the flag and restarts time at scale 1.
	/// </summary>
	internal void	CloseResumePopup()
	{
		BKMessageManager.Instance.RemoveHandler(BKEventType.DismissCurrentPopup, OnResumePressed);
		_isResumePopupShown = false;
		Time.timeScale = 1f;
	}
	
	/// <summary>
	/// Drops a shown resume popup and its handler without changing the time scale.
	/// </summary>
	internal void	ForgetResumePopup()
	{
		if (_isResumePopupShown)
		{
			BKMessageManager.Instance.RemoveHandler(BKEventType.DismissCurrentPopup, OnResumePressed);
			_isResumePopupShown = false;
			Main.instance.ui.popupManager.DismissCurrentPopup();
		}
	}
}
