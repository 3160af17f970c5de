using UnityEngine;

/// <summary>
/// Pre game countdown, each player must be ready to synchronize game start
/// </summary>
public class MultiCountdownState : CountdownState
{
	internal override void Enter()
	{
		base.Enter();
		
		// Each player's sound is stopped by using their gladiatorId as the sound id.
		foreach (BKMessageData data in Main.instance.logic.currentGameMode.playerList)
		{
			Main.instance.sound.StopSoundById(data.gladiatorId);
		}
	}
}
