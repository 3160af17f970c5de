/*
 * Result panel base: Awake builds the labels, the xp slider, the figure tween, the level-up group
 * and Play Again and Menu buttons, and the setters fill them. The level-up text and unlock label
 * are moved under levelUpGo, so activating it shows both. TwirlPlayer loops the figure tween and
 * TwirlIdle sets it to play once.
 */
using UnityEngine;

abstract class AResultPanel : BKPanel
{
    internal GameObject levelUpGo;
    internal UISlider xpSlider;

    private UILabel m_result, m_sets, m_level, m_levelUp, m_unlock;
    private TweenScale m_twirl;

    void Awake()
    {
        m_result = AddLabel("Result", "");
        m_sets = AddLabel("Sets", "");
        m_level = AddLabel("Level", "");
        xpSlider = AddChild("XpSlider").AddComponent<UISlider>();
        m_twirl = AddTween<TweenScale>(AddChild("PlayerFigure"));
        levelUpGo = AddChild("LevelUp");
        m_levelUp = AddLabel("LevelUpText", "");
        m_levelUp.transform.parent = levelUpGo.transform;
        m_unlock = AddLabel("Unlock", "");
        m_unlock.transform.parent = levelUpGo.transform;
        AddButton("PlayAgain", BKEventType.PlayAgain);
        AddButton("Menu", BKEventType.BackToMenu);
    }

    internal override void OnChangeState()
    {
        // Clears result, sets and unlock text on state change; the level text is kept.
        m_result.text = m_sets.text = m_unlock.text = "";
    }

    internal void SetResult(TennisScore a_player, TennisScore a_opponent, string a_resultText, int a_setCount)
    {
        m_result.text = a_resultText;
        m_sets.text = "";
        // One "player-opponent " pair per finished set, e.g. two sets of 6-4 and 7-5 give "6-4 7-5
        // ".
        for (int i = 0; i < a_setCount; ++i)
            m_sets.text += a_player.games[i] + "-" + a_opponent.games[i] + " ";
    }

    internal void SetLevel(int a_level)
    {
        m_level.text = "Level " + a_level;
    }

    internal void TwirlPlayer(int a_level)
    {
        levelUpGo.SetActive(true);
        m_levelUp.text = "Level up! " + a_level;
        m_twirl.style = UITweener.Style.Loop;
        m_twirl.PlayForward();
    }

    internal void ShowLevelUpContent(TennisContent a_content)
    {
        m_unlock.text = "Unlocked: " + a_content.name;
    }

    internal void TwirlIdle()
    {
        m_twirl.style = UITweener.Style.Once;
    }
}
