/*
 * Switches the app between the main menu and a game mode. Every switch first ends the running mode
 * by resetting the time scale, dismissing popups and destroying the mode object. The menu then
 * waits for one "GameMode" message, whose string argument names the mode to start.
 */
using System.Collections.Generic;
using UnityEngine;

class BKLogic
{
	internal AGameMode	currentGameMode;
	
	private List<TennisContent>	_contents = new List<TennisContent>
	{
		new TennisContent("Clay court", 2),
		new TennisContent("Golden racket", 3),
		new TennisContent("Night court", 5),
	};
	
	internal void StartGameMode(string a_mode)
	{
		EndGameMode();
		// Only "Motion" selects motion input; every other mode string, "Multi" included, selects
		// the smart watch.
		Main.instance.input.currentInputType = (a_mode == "Motion") ? BKInputDeviceType.Motion : BKInputDeviceType.SmartWatch;
		Main.instance.ui.panelManager.DestroyAll();
		GameObject go = new GameObject(a_mode);
		TennisGameMode gameMode = (a_mode == "Multi") ? go.AddComponent<TennisMultiGameMode>() : go.AddComponent<TennisGameMode>();
		currentGameMode = gameMode;
		gameMode.Init(a_mode);
	}
	
	internal void BackToMenu()
	{
		EndGameMode();
		Main.instance.input.currentInputType = BKInputDeviceType.Remote;
		Main.instance.ui.panelManager.HideAll();
		Main.instance.ui.panelManager.DisplayPanelWithName("MainMenuPanel");
		// Removing the handler before adding it keeps a single registration however often the menu
		// is reopened.
		BKMessageManager.Instance.RemoveHandler("GameMode", OnGameModeChosen);
		BKMessageManager.Instance.AddHandler("GameMode", OnGameModeChosen);
	}
	
	private void EndGameMode()
	{
		Time.timeScale = 1f;
		Main.instance.ui.popupManager.DismissAll();
		if (currentGameMode)
			Object.Destroy(currentGameMode.gameObject);
		currentGameMode = null;
	}
	
	private void OnGameModeChosen(BKEventParameter a_args)
	{
		// Unsubscribes first, so only one mode choice is acted on per menu visit.
		BKMessageManager.Instance.RemoveHandler("GameMode", OnGameModeChosen);
		StartGameMode(a_args.strArg);
	}
	
	internal List<TennisContent> GetUnlocksContentForLevel(int a_level)
	{
		// Matches the level exactly: level 3 yields only the golden racket, and level 4 yields an
		// empty list.
		return _contents.FindAll(content => content.unlockLevel == a_level);
	}
}
