/*
 * Models the ball as a timed straight flight rather than physics. Hit fixes the start and target,
 * Update interpolates by elapsed time and counts bounces, and Land broadcasts "Out" carrying where
 * and why the ball stopped. For a serve, InitBallTable puts the ball in the server's hand and Toss
 * releases it under the game mode; a toss not hit within tossTime goes back to the hand.
 */
using UnityEngine;

public enum EBallHitType
{
	Out,
	SecondBounce,
}

class HitLineOutData
{
	internal Vector3		position;
	internal EBallHitType	hitType;
}

class Ball : MonoBehaviour
{
	public float	tableHeight = 1f;
	public float	tossTime = 1.5f;
	public float	flightTime = 1f;
	public float	bounceTime = 1f;
	
	internal bool			isMoving;
	internal bool			justHitByPlayer;
	internal float			currentPowerLevel;
	internal bool			isControlledByPlayer;
	/// <summary>
	/// Seconds since the last toss or hit; AIPlayer and the serve logic read it.
	/// </summary>
	internal float			currentTimer;
	/// <summary>
	/// 0 in flight, 1 after reaching the target at flightTime, 2 after a further bounceTime.
	/// </summary>
	internal int			bounces;
	internal Player			lastHitter;
	internal TennisGameMode	gameMode;
	
	private Player			_server;
	private bool			_isTossed;
	private bool			_isFault;
	private Vector3			_from;
	private Vector3			_to;
	
	internal void	InitBallTable(Player a_server)
	{
		_server = a_server;
		_isTossed = false;
		isMoving = false;
		isControlledByPlayer = true;
		transform.parent = a_server.leftHand;
		transform.localPosition = Vector3.zero;
	}
	
	internal void	Toss()
	{
		_isTossed = true;
		isControlledByPlayer = false;
		currentTimer = 0f;
		transform.parent = gameMode.transform;
	}
	
	internal void	Hit(Player a_hitter, bool a_isFault)
	{
		if (_isTossed)
			currentPowerLevel = Mathf.Clamp(a_hitter.holdingTime * 2f, 1f, 5f);
		_isTossed = false;
		lastHitter = a_hitter;
		justHitByPlayer = a_hitter.isHuman;
		isMoving = true;
		bounces = 0;
		currentTimer = 0f;
		_isFault = a_isFault;
		_from = transform.position;
		Player receiver = (a_hitter == gameMode.player) ? gameMode.opponent : gameMode.player;
		// A fault moves the target along z by half the receiver's z, so a receiver at z 10 gets a
		// target at z 15.
		_to = receiver.transform.position + new Vector3(0f, 0f, a_isFault ? receiver.transform.position.z * 0.5f : 0f);
	}
	
	void Update()
	{
		currentTimer += Time.deltaTime;
		if (_isTossed && currentTimer > tossTime)
			InitBallTable(_server);
		if (!isMoving)
			return;
		// Lerp clamps its factor to 1, so past flightTime the ball rests at the target while the
		// bounce timer runs.
		transform.position = Vector3.Lerp(_from, _to, currentTimer / flightTime);
		if (bounces == 0 && currentTimer >= flightTime)
		{
			bounces = 1;
			// A fault lands Out at the first bounce; otherwise, with defaults, the second bounce
			// lands 2 s after the hit.
			if (_isFault)
				Land(EBallHitType.Out);
		}
		else if (bounces == 1 && currentTimer >= flightTime + bounceTime)
		{
			bounces = 2;
			Land(EBallHitType.SecondBounce);
		}
	}
	
	private void	Land(EBallHitType a_hitType)
	{
		isMoving = false;
		HitLineOutData data = new HitLineOutData();
		data.position = transform.position;
		data.hitType = a_hitType;
		BKEventParameter args = new BKEventParameter();
		args.parameter = data;
		BKMessageManager.Instance.Broadcast("Out", args);
	}
}
