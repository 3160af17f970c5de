/// <summary>
/// Adds two player entries with gladiatorId 1 and 2, playing the sound named after each id, before
/// the base Init builds the match.
/// </summary>
class TennisMultiGameMode : TennisGameMode
{
	internal override void	Init(string a_mode)
	{
		for (int gladiatorId = 1; gladiatorId <= 2; ++gladiatorId)
		{
			BKMessageData data = new BKMessageData();
			data.gladiatorId = gladiatorId;
			playerList.Add(data);
			Main.instance.sound.PlaySoundWithName("SFX_Gladiator" + gladiatorId, true, gladiatorId);
		}
		base.Init(a_mode);
	}
}
