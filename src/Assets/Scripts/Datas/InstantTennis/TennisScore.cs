/// <summary>
/// One side's score: points in the current game, games and won flags for each of three sets, and a
/// running point total, paired for both sides by TennisScoreProcessing.
/// </summary>
class TennisScore
{
	internal int	points;
	internal int[]	games = new int[3];
	internal bool[]	setsWon = new bool[3];
	internal int	totalPoints;
	
	internal int	SetsWonCount()
	{
		int count = 0;
		foreach (bool won in setsWon)
			if (won)
				++count;
		return count;
	}
}

class TennisScoreProcessing
{
	internal TennisScore	playerScore = new TennisScore();
	internal TennisScore	opponentScore = new TennisScore();
}
