/*
 * Root component: Awake builds the message bus and the managers, and Start opens the main menu
 * once they all exist.
 */
using UnityEngine;

public class Main : MonoBehaviour
{
	public static Main		instance;
	
	internal BKInputManager	input;
	internal BKUIManager	ui;
	internal BKSoundManager	sound;
	internal BKData			data;
	internal BKLogic		logic;
	
	void Awake()
	{
		instance = this;
		gameObject.AddComponent<BKMessageManager>();
		input = new BKInputManager();
		ui = new BKUIManager();
		sound = gameObject.AddComponent<BKSoundManager>();
		data = new BKData();
		logic = new BKLogic();
	}
	
	void Start()
	{
		logic.BackToMenu();
	}
}
