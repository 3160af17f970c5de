/*
 * Keeps per-player display state: the service particles object, the chosen idle index and the
 * winner flag. SetPlayerState resets all three and hides the particles, while
 * ToggleServiceParticles flips their active flag.
 */
using UnityEngine;

class PlayerSpriteHolder : MonoBehaviour
{
	internal GameObject	serviceParticles;
	internal int		idleIndex;
	internal bool		isWinner;
	
	internal void	SetWinnerLooserBallCount(bool a_isWinner)
	{
		isWinner = a_isWinner;
	}
	
	internal void	ToggleServiceParticles()
	{
		serviceParticles.SetActive(!serviceParticles.activeSelf);
	}
	
	internal void	IdleChoosed(int a_index)
	{
		idleIndex = a_index;
	}
	
	internal void	SetPlayerState()
	{
		idleIndex = 0;
		isWinner = false;
		serviceParticles.SetActive(false);
	}
}
