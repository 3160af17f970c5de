/*
 * Pre-match intro, with state id 7. If the configuration has an intro camera animator, that
 * animator runs and the camera manager is turned off; otherwise the camera manager is used. Enter
 * plays the intro panel tweens, sets up both gladiators and starts applause when confetti exists.
 * The first Enter also starts a new game. Exit turns the camera manager back on and stops the
 * applause channel. Next leaves for OutState.
 */
using UnityEngine;

class TennisIntroState : AInstantTennisState
{
	protected TennisIntroPanel		panel;
	protected bool					isFirstInit;
	
	internal override int stateId { get { return 7; } }
	
	internal override bool itUsesCameraManager
	{
		get
		{ 
			TennisGameMode tennisGameMode = Main.instance.logic.currentGameMode as TennisGameMode;
			// True only when there is no intro animator; this matches the camera switching in
			// Enter and Exit.
			return tennisGameMode.cnfGameMode.introCamAnimator == null;
		}
	}
	
	internal override void Enter()
	{
		base.Enter();
		
		if(gameMode.cnfGameMode.introCamAnimator != null)
		{
			gameMode.cnfGameMode.introCamAnimator.gameObject.SetActive(true);
			cameraManager.gameObject.SetActive(false);		
			
			// Rebind resets the animator, so the intro animation plays from its start on each
			// entry.
			gameMode.cnfGameMode.introCamAnimator.Rebind();
		}
		// Uses the first TennisIntroPanel found.
		panel = Main.instance.ui.panelManager.GetPanelsByType<TennisIntroPanel>()[0];
		
		foreach(UITweener tweener in panel.tweeners)
		{
			tweener.PlayForward();
		}
		
		// isFirstInit is never reset here, so a new game starts only on the first entry of this
		// state instance.
		if(!isFirstInit)
		{
			FirstInitialization();
			isFirstInit = true;
		}
		
		panel.playerLeftWidget.SetupGladiator(gameMode.player.gladiator.color, gameMode.player.gladiator.spriteFaceName);
		panel.playerRightWdiget.SetupGladiator(gameMode.opponent.gladiator.color, gameMode.opponent.gladiator.spriteFaceName);
		
		if(gameMode.confettiPS != null)
		{
			// The channel is stored in gameMode.musicChannel so that Exit, or the service state's
			// Enter, can stop it.
			gameMode.musicChannel = Main.instance.sound.PlayMusicWithName("SFX_Applaude", true, false, false);
		}
	}
	
	internal override void Exit()
	{
		base.Exit();

		if(gameMode.cnfGameMode.introCamAnimator != null)
			gameMode.cnfGameMode.introCamAnimator.gameObject.SetActive(false);
		// Turned back on in every case, since Enter turned it off only when an intro animator
		// exists.
		cameraManager.gameObject.SetActive(true);
		
		if(gameMode.musicChannel != -1)
		{
			Main.instance.sound.StopMusicOnChannel(gameMode.musicChannel, true);
			gameMode.musicChannel = -1;
		}
	}
	
	protected override void	RegisterForEvents()
	{
		base.RegisterForEvents();
		
		BKMessageManager.Instance.AddHandler(BKEventType.Next, OnNextPressed);
	}
	
	protected override void UnregisterForEvents()
	{
		base.UnregisterForEvents();
		
		BKMessageManager.Instance.RemoveHandler(BKEventType.Next, OnNextPressed);
	}
	
	protected void OnNextPressed(BKEventParameter a_args)
	{
		ExitState(OutState.stateId);
		Main.instance.sound.PlaySoundWithName("SFX_Valid");
	}
	
	private void		FirstInitialization()
	{
		gameMode.InitNewGame();
		
		if(gameMode.ball.gameObject.activeSelf)
		{
			gameMode.ball.gameObject.SetActive(true);
		}
		
		gameMode.player.spriteHolder.SetPlayerState();
		// Both players are placed on the side that depends on who serves first.
		gameMode.player.transform.position = gameMode.player.instantTennisPos.GetPosition(gameMode.firstServerIsPlayer);
		gameMode.opponent.spriteHolder.SetPlayerState();
		gameMode.opponent.transform.position = gameMode.opponent.instantTennisPos.GetPosition(gameMode.firstServerIsPlayer);
	}
}
