/*
 * Moves the camera toward a fixed result view at speed units per second whenever the current state
 * does not animate the camera. It broadcasts ResultReady once, on arriving within 0.01. Returning
 * to an animator-driven state rearms that broadcast.
 */
using UnityEngine;

class CameraManager : MonoBehaviour
{
	public Vector3	resultView = new Vector3(0f, 8f, -20f);
	public float	speed = 20f;
	
	internal TennisGameMode	gameMode;
	
	private bool	_isResultReady;
	
	void Update()
	{
		if (gameMode.currentState.itUsesAnimatorControlledCamera)
		{
			_isResultReady = false;
			return;
		}
		transform.position = Vector3.MoveTowards(transform.position, resultView, Time.deltaTime * speed);
		if (!_isResultReady && Vector3.Distance(transform.position, resultView) < 0.01f)
		{
			_isResultReady = true;
			BKMessageManager.Instance.Broadcast("ResultReady", new BKEventParameter());
		}
	}
}
