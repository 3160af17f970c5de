/*
 * Forwards watch connect, disconnect and swing calls to subscribers, keeping isAlive in step with
 * the connection.
 */
using System;

class SmartWatchInput
{
	internal bool	isAlive;
	
	internal event Action	onConnect;
	internal event Action	onDisconnect;
	internal event Action	onSwing;
	
	internal void OnWatchConnected()
	{
		isAlive = true;
		onConnect?.Invoke();
	}
	
	internal void OnWatchDisconnected()
	{
		isAlive = false;
		onDisconnect?.Invoke();
	}
	
	internal void OnWatchSwing()
	{
		onSwing?.Invoke();
	}
}
