/*
 * Multiplayer tennis base state that caches the current game mode as TennisMultiGameMode.
 */
using UnityEngine;

abstract class InstantTennisMultiState : AInstantTennisState
{
	internal TennisMultiGameMode	tennisGameMode;
	
	internal override void Enter ()
	{
		base.Enter ();
		
		// Null when the running game mode is not a TennisMultiGameMode.
		tennisGameMode = Main.instance.logic.currentGameMode as TennisMultiGameMode;
	}
}
