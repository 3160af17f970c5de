/*
 * Score overlay built in code. Awake creates the labels, a snapshot texture and a disabled alpha
 * tween, and the setter methods then change only those labels' text or positions. SetScores
 * formats each side's score against the other side's.
 */
using UnityEngine;

class ScorePanel : BKPanel
{
    /// <summary>
    /// Indexed by a side's point count; only the deuce branch in ScoreText handles counts above 3.
    /// </summary>
    static readonly string[] s_pointNames = { "0", "15", "30", "40" };

    internal TweenAlpha velocityGroup;

    private UILabel m_powerLabel;
    private UILabel m_leftFace, m_rightFace;
    private UILabel m_playerScore, m_opponentScore;
    private UITexture m_snapshot;

    void Awake()
    {
        velocityGroup = AddTween<TweenAlpha>(AddChild("VelocityGroup"));
        m_powerLabel = AddLabel("Power", "");
        m_leftFace = AddLabel("LeftFace", "");
        m_rightFace = AddLabel("RightFace", "");
        m_playerScore = AddLabel("PlayerScore", "");
        m_opponentScore = AddLabel("OpponentScore", "");
        m_snapshot = AddChild("Snapshot").AddComponent<UITexture>();
    }

    internal void UpdatePowerLevelPips(int a_level)
    {
        // Level 3 shows "Power |||", and level 0 shows only "Power ". A negative level makes the
        // string constructor throw.
        m_powerLabel.text = "Power " + new string('|', a_level);
    }

    internal void SetFacesProfil(string a_playerFace, string a_opponentFace)
    {
        m_leftFace.text = a_playerFace;
        m_rightFace.text = a_opponentFace;
    }

    internal void SetPlayerOnLeft(bool a_isPlayerOnLeft)
    {
        // The two faces mirror each other at x = -200 and x = 200, and the flag decides which face
        // takes which side.
        m_leftFace.transform.localPosition = new Vector3(a_isPlayerOnLeft ? -200f : 200f, 0f, 0f);
        m_rightFace.transform.localPosition = new Vector3(a_isPlayerOnLeft ? 200f : -200f, 0f, 0f);
    }

    internal void SetScores(TennisScore a_player, TennisScore a_opponent)
    {
        m_playerScore.text = "You " + ScoreText(a_player, a_opponent);
        m_opponentScore.text = "CPU " + ScoreText(a_opponent, a_player);
    }

    static string ScoreText(TennisScore a_score, TennisScore a_other)
    {
        // Once both sides have 3 or more points, the leader shows "AD" and a tied or trailing side
        // shows "40". So 4 against 3 gives "AD" and "40", and 3 against 3 gives "40" twice. 2
        // against 1 uses the table and gives "30".
        string points = (a_score.points >= 3 && a_other.points >= 3) ? (a_score.points > a_other.points ? "AD" : "40") : s_pointNames[a_score.points];
        return points + " | games " + string.Join(" ", a_score.games);
    }

    internal void Setup(Texture2D a_snapshot, int a_index)
    {
        m_snapshot.mainTexture = a_snapshot;
    }
}
