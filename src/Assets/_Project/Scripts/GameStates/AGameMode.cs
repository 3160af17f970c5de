/*
 * State machine for a game mode. AddState attaches states as components linked to this mode. Each
 * frame, the current state's UpdateState returns the id it wants next. A different id exits that
 * state, hides all panels and enters the state with that id.
 */
using System.Collections.Generic;
using UnityEngine;

public class AGameMode : MonoBehaviour
{
	internal List<AGameState>		states = new List<AGameState>();
	internal AGameState				currentState;
	internal List<BKMessageData>	playerList = new List<BKMessageData>();
	
	protected T	AddState<T>(AGameState a_outState) where T : AGameState
	{
		T state = gameObject.AddComponent<T>();
		state._gameMode = this;
		state.OutState = a_outState;
		states.Add(state);
		return state;
	}
	
	protected virtual void Update()
	{
		if (currentState == null)
			return;
		int nextStateId = currentState.UpdateState();
		if (nextStateId != currentState.stateId)
			EnterState(nextStateId);
	}
	
	internal void	EnterState(int a_stateId)
	{
		if (currentState != null)
			currentState.Exit();
		Main.instance.ui.panelManager.HideAll();
		// An id that matches no state leaves this null, and the Enter call then throws.
		currentState = states.Find(state => state.stateId == a_stateId);
		currentState.Enter();
	}
}
