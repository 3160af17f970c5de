/*
 * Solo result that adds experience. Enter computes the earned XP and the target fill, sets the
 * slider to the old XP ratio and fills the panel. Once the base marks the camera ready, the slider
 * grows each frame with a looping sound. When it reaches the target, the XP is applied once,
 * level-up content or idle animations are shown and the user data is saved. Space and Escape act
 * as Play Again and Back to Menu.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Handle Solo win or loose and display all necessary results such as Xp and Level up if any 
/// </summary>
class SoloResultState : ATennisResultState
{
	private		TPPlayerData	playerData;
	private		XpData			xpData;

	private		float			xpEarned;
	private		float			currentXp;
	private		float			targetNormalizedXp;
	
	public float	xpGrowingSpeed = 1.0f;
	protected	int				_xpGrowingSFX = -1;
	
	protected override string	ResultPanelName { get {return "SoloResultPanel";}}
	
	internal override void	Enter()
	{		
		base.Enter();

		_xpGrowingSFX = -1;
		playerData = Main.instance.data.dataManager.GetPlayerData();
		xpData = gameMode.gameModeConfig.xpData;
		xpEarned = ComputeEarnedXP();
		
		currentXp = xpEarned + playerData.xp;
		
		// Clamped to 1, so a gain worth several levels still fills the bar only once before
		// IncreaseXp reports the level count.
		targetNormalizedXp = Mathf.Clamp01(currentXp / playerData.xpToLevelUp);
		
		resultPanel.xpSlider.value = Mathf.Clamp01(playerData.xp / playerData.xpToLevelUp);
			
		SetPanel();
	}
	
	internal override int	UpdateState()
	{
		if (Input.GetKeyDown(KeyCode.Space))
		{
			OnPlayAgain(new BKEventParameter());
		}
		else if (Input.GetKeyDown(KeyCode.Escape))
			OnBackToMenu(new BKEventParameter());
		
		if(isCameraReady && !_isResultProcessed)
		{
			// Moves by Time.deltaTime * xpGrowingSpeed per frame; at speed 1, going from 0.2 to
			// 0.8 takes about 0.6 s.
			if(resultPanel.xpSlider.value < targetNormalizedXp)
			{
				// The looping sound starts on the first growing frame only; its id is kept so the
				// sound can be stopped.
				if(_xpGrowingSFX == -1)
					_xpGrowingSFX = Main.instance.sound.PlaySoundWithName("SFX_XP", true);
				resultPanel.xpSlider.value = Mathf.MoveTowards(resultPanel.xpSlider.value, targetNormalizedXp, Time.deltaTime * xpGrowingSpeed);
			}
			else
			{
				if(_xpGrowingSFX != -1)
				{
					Main.instance.sound.StopSoloSoundWithId(_xpGrowingSFX);
					_xpGrowingSFX = -1;
				}
				// XP is stored here, after the animation, and _isResultProcessed keeps it from
				// being added again on later frames.
				int levelUpCount = playerData.IncreaseXp(xpEarned);
				if(levelUpCount > 0)
				{
					Main.instance.sound.PlaySoundWithName("SFX_Level_Up");
					resultPanel.TwirlPlayer(playerData.GetLevel());
					
					List<TennisContent> unlocksContents = Main.instance.logic.GetUnlocksContentForLevel(playerData.GetLevel());
					if(unlocksContents.Count > 0)
					{
						// Only the first unlocked content item is shown.
						resultPanel.ShowLevelUpContent(unlocksContents[0]);
					}
					else
						resultPanel.TwirlIdle();
				}
				else
					resultPanel.TwirlIdle();
				_isResultProcessed = true;
				Main.instance.data.dataManager.SaveUserData();
			}
		}
		
		return base.UpdateState();
	}

	internal override void	Exit()
	{
		base.Exit();
		
		// Stops the looping XP sound if the state is left during the slider animation.
		if(_xpGrowingSFX != -1)
			Main.instance.sound.StopSoloSoundWithId(_xpGrowingSFX);
		
		_xpGrowingSFX = -1;
	}
	
	private float ComputeEarnedXP()
	{
		// Example: XpPerPoint 10 with 24 points won, plus XpWin 100 for a win, gives 340.
		return xpData.XpPerPoint * gameMode.scoreProcessing.playerScore.totalPoints + ((isPlayer1Winner) ? xpData.XpWin : xpData.XpLose);
	}
	
	protected override void	SetPanel()
	{
		resultPanel.SetLevel(playerData.GetLevel());

		base.SetPanel();
		
	}
	
	protected override string GetResultText()
	{
		string matchResult = (isPlayer1Winner == true) ? "GAME_YOU_WIN" : "GAME_YOU_LOSE";
		return Localization.Get(matchResult);
	}
	
	protected override void OnPlayAgain(BKEventParameter a_args)
	{
		base.OnPlayAgain(a_args);
		ExitState(1);
	}
	
}
