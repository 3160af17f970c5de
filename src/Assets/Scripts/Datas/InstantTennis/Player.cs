/*
 * Holds each player's turn and serve state and turns input into "Action" broadcasts: a watch swing
 * sends Throw for the human only, while AIPlayer and MotionGameplayPanel call SendAction directly.
 * Serving takes two calls in order: SubmitReadyForServing tosses the ball and moves to Go, then
 * SubmitGoForServing hits it. The hit fails when the hold was too short and is a fault when it
 * comes too soon after the toss.
 */
using UnityEngine;

public enum PlayerChoice
{
	Throw,
}

class Gladiator
{
	internal string	spriteFaceName;
	internal Color	color;
	
	internal Gladiator(string a_spriteFaceName, Color a_color)
	{
		spriteFaceName = a_spriteFaceName;
		color = a_color;
	}
}

class InstantTennisPositions
{
	internal Vector3	midCenter;
	
	internal InstantTennisPositions(float a_side)
	{
		midCenter = new Vector3(0f, 0f, a_side);
	}
	
	/// <summary>
	/// Three units either side of a center at z equal to the side, so side -10, left, gives (-3, 0,
	/// -10).
	/// </summary>
	internal Vector3	GetPosition(bool a_isLeft)
	{
		return midCenter + new Vector3(a_isLeft ? -3f : 3f, 0f, 0f);
	}
}

class Player : MonoBehaviour
{
	public enum ServingState
	{
		Waiting,
		Preparing,
		Go,
		GoButFailed,
		Failed,
	}
	
	public float	minHoldingTime = 0.2f;
	public float	minTossTime = 0.3f;
	public float	goButtonTime = 0.5f;
	
	internal ServingState			serveState;
	internal float					holdingTime;
	internal bool					goButtonIsPlaying;
	internal Transform				leftHand;
	internal bool					isLeft;
	internal bool					isServing;
	internal bool					hasTurn;
	internal bool					isHuman;
	internal InstantTennisPositions	instantTennisPos;
	internal PlayerSpriteHolder		spriteHolder;
	internal AIPlayer				aiPlayer;
	internal Gladiator				gladiator;
	internal TennisGameMode			gameMode;
	
	private float					_goButtonTimer;
	
	private SmartWatchInput	Watch { get { return Main.instance.input.inputsByType[BKInputDeviceType.SmartWatch] as SmartWatchInput; } }
	
	void OnEnable()
	{
		// Subscribed only while enabled, so a disabled player ignores swings.
		Watch.onSwing += OnSwing;
	}
	
	void OnDisable()
	{
		Watch.onSwing -= OnSwing;
	}
	
	void OnSwing()
	{
		if (isHuman)
			SendAction(PlayerChoice.Throw);
	}
	
	void Update()
	{
		// The go button stops once goButtonTime has counted down.
		if (goButtonIsPlaying && (_goButtonTimer -= Time.deltaTime) <= 0f)
			goButtonIsPlaying = false;
	}
	
	internal void	ResetPlayer()
	{
		holdingTime = 0f;
		goButtonIsPlaying = false;
		hasTurn = false;
	}
	
	internal void	EndTurn()
	{
		hasTurn = !hasTurn;
	}
	
	internal void	SendAction(PlayerChoice a_choice)
	{
		BKEventParameter args = new BKEventParameter();
		args.senderObject = this;
		args.parameter = (int)a_choice;
		BKMessageManager.Instance.Broadcast("Action", args);
	}
	
	internal void	SubmitReadyForServing()
	{
		serveState = ServingState.Go;
		gameMode.ball.Toss();
	}
	
	internal void	SubmitGoForServing(PlayerChoice a_choice = PlayerChoice.Throw)
	{
		// Ignored unless this player is serving and in Go.
		if (!isServing || serveState != ServingState.Go)
			return;
		// A hold under minHoldingTime fails the serve and puts the ball back in the hand without
		// hitting.
		if (holdingTime < minHoldingTime)
		{
			serveState = ServingState.Failed;
			gameMode.ball.InitBallTable(this);
			return;
		}
		// Hitting before minTossTime after the toss is a fault; at the 0.3 s default, a hit at 0.2
		// s is one.
		bool isFault = gameMode.ball.currentTimer < minTossTime;
		gameMode.ball.Hit(this, isFault);
		if (isFault)
		{
			serveState = ServingState.GoButFailed;
			goButtonIsPlaying = true;
			_goButtonTimer = goButtonTime;
		}
		else
			BKMessageManager.Instance.Broadcast(BKEventType.Continue);
	}
}
