using UnityEngine;


/// <summary>
/// Handle watch not connected event
/// Auto register for Continue and SwitchTurn events
/// </summary>
public abstract class AInstantTennisState : AGameState
{
	internal TennisGameMode			gameMode;
	internal CameraManager			cameraManager;
	
	private SmartWatchInput			_watchInput;
	protected bool					_waitingForWatchToConnect;

	internal override bool	itUsesAnimatorControlledCamera
	{
		get {return true;}
	}

	internal override bool	itCanBePaused
	{
		get {return true;}
	}

	/// <summary>
	/// Built in Enter method. Sets field references and calls ShowConnectWatchMessage when the watch is not connected.
	/// Call base.Enter() at the beginning of derived class Enter() methods.
	/// </summary>
	internal override void	Enter()
	{
		// RegisterForEvents subscribes to _watchInput events, so it must be set before any event
		// registration runs.
		_watchInput = Main.instance.input.inputsByType[BKInputDeviceType.SmartWatch] as SmartWatchInput;
		base.Enter();
		gameMode = _gameMode as TennisGameMode;

		cameraManager = gameMode.cameraManager;

		// If the watch is already down on entry, onDisconnect will not fire, so the popup is shown
		// here.
		if (!_watchInput.isAlive)
			ShowConnectWatchMessage();
	}

	protected override void RegisterForEvents()
	{
		base.RegisterForEvents();
		
		BKMessageManager.Instance.AddHandler(BKEventType.Continue, Continue);
		BKMessageManager.Instance.AddHandler("SwitchTurn", HandleSwitchTurn);
		
		_watchInput.onDisconnect	+= ShowConnectWatchMessage;
		_watchInput.onConnect		+= OnDismissMessage;
		
	}
	
	protected override void UnregisterForEvents()
	{
		base.UnregisterForEvents();
		
		BKMessageManager.Instance.RemoveHandler(BKEventType.Continue, Continue);
		BKMessageManager.Instance.RemoveHandler("SwitchTurn", HandleSwitchTurn);

		_watchInput.onDisconnect	-= ShowConnectWatchMessage;
		_watchInput.onConnect		-= OnDismissMessage;
		// Closes any reconnect popup still open so it does not outlive this state. It does nothing
		// when no popup is waiting.
		OnDismissMessage();
	}
	
	/// <summary>
	/// Can be overriden, default behavior is to exit to OutState
	/// </summary>
	protected virtual void	Continue(BKEventParameter args)
	{
		ExitState(OutState.stateId);
	}
	
	internal void HandleSwitchTurn(BKEventParameter a_args)
	{
		gameMode.player.EndTurn();
		gameMode.opponent.EndTurn();
	}
	
	protected void OnDismissMessage()
	{
		// The _waitingForWatchToConnect flag pairs show and dismiss. Repeated disconnects show one
		// popup and add the Cancel handler only once.
		if(_waitingForWatchToConnect)
		{
			Main.instance.ui.popupManager.DismissCurrentPopup();
			BKMessageManager.Instance.RemoveHandler(BKEventType.DismissCurrentPopup, CancelReconnectWatch);
			gameMode.CloseResumePopup();
			_waitingForWatchToConnect = false;
		}
	}
	
	protected void ShowConnectWatchMessage()
	{
		if(!_waitingForWatchToConnect)
		{
			gameMode.ForgetResumePopup();
			_waitingForWatchToConnect = true;
			MessagePopup.ShowPopup("No watch connected", "Plz launch the matching app on your android wear watch and wait for this popup to disappear.", "Cancel", false);
			// Dismissing this popup (Cancel) leaves to the game mode's exit state.
			BKMessageManager.Instance.AddHandler(BKEventType.DismissCurrentPopup, CancelReconnectWatch);
		}
	}

	protected void CancelReconnectWatch(BKEventParameter a_args)
	{
		ExitState(gameMode.ExitState.stateId);
	}
}
