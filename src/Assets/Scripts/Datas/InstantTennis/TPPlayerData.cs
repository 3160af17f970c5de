/*
 * Holds player progress as a level, xp within that level and a snapshot; reaching the next level
 * costs 500 times the current level. Also holds the xp rewards and a named content with the level
 * that unlocks it.
 */
using UnityEngine;

class TPPlayerData
{
	internal int		level = 1;
	internal float		xp;
	internal Texture2D	snapshot;
	
	internal float	xpToLevelUp { get { return 500f * level; } }
	
	internal int	GetLevel()
	{
		return level;
	}
	
	internal Texture2D	GetSnapshot()
	{
		return snapshot;
	}
	
	/// <summary>
	/// Adds the xp and returns how many levels it gained.
	/// </summary>
	internal int	IncreaseXp(float a_xp)
	{
		int levelsGained = 0;
		xp += a_xp;
		// Loops so one gain can pass several levels: from level 1 with 0 xp, adding 1600 spends
		// 500 (level 2), then 1000 (level 3), keeps 100 and returns 2.
		while (xp >= xpToLevelUp)
		{
			xp -= xpToLevelUp;
			++level;
			++levelsGained;
		}
		return levelsGained;
	}
}

class XpData
{
	internal float	XpPerPoint = 5f;
	internal float	XpWin = 200f;
	internal float	XpLose = 50f;
}

class TennisContent
{
	internal string	name;
	internal int	unlockLevel;
	
	internal TennisContent(string a_name, int a_unlockLevel)
	{
		name = a_name;
		unlockLevel = a_unlockLevel;
	}
}
