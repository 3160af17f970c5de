/*
 * Stores the player's level and experience as one space-separated line in the application's
 * persistent data folder. The data is loaded lazily once, and every later call gets the same
 * cached object.
 */
using System.Globalization;
using System.IO;
using UnityEngine;

class BKData
{
	internal BKDataManager	dataManager = new BKDataManager();
}

class BKDataManager
{
	private TPPlayerData	_playerData;
	
	private string SavePath { get { return Path.Combine(Application.persistentDataPath, "PlayerData.txt"); } }
	
	internal TPPlayerData GetPlayerData()
	{
		if (_playerData == null)
		{
			_playerData = new TPPlayerData();
			if (File.Exists(SavePath))
			{
				// Expects a line such as "4 120.5"; a missing or malformed value makes the
				// indexing or Parse throw.
				string[] values = File.ReadAllText(SavePath).Split(' ');
				_playerData.level = int.Parse(values[0]);
				_playerData.xp = float.Parse(values[1], CultureInfo.InvariantCulture);
			}
		}
		return _playerData;
	}
	
	internal void SaveUserData()
	{
		Directory.CreateDirectory(Path.GetDirectoryName(SavePath));
		// Writes the object cached by GetPlayerData, so that method must have run first. The
		// invariant culture keeps the decimal point a dot, so loading parses it back.
		File.WriteAllText(SavePath, _playerData.level + " " + _playerData.xp.ToString(CultureInfo.InvariantCulture));
	}
}
