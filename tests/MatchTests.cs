using System.IO;
using UnityEngine;
using Xunit;

public class MatchTests : Game
{
    [Fact]
    public void MenuCarouselMovesWithTheArrowsAndClickingTheModeInFrontStartsIt()
    {
        Assert.Contains("Carousel: Accelero", Do("key RightArrow", "look"));
        Do("click Solo");
        Assert.Null(mode);
        Do("key LeftArrow", "click Solo");
        Assert.IsType<TennisIntroState>(state);
    }

    [Fact]
    public void IntroShowsBothGladiatorsWithApplauseAndNextGoesToTheService()
    {
        Assert.Contains("Sound SFX_Applaude", Start("Solo", false));
        Assert.Contains("LeftGladiator=face_player, RightGladiator=face_cpu", Do("look"));
        string shown = Do("click Next");
        Assert.Contains("Sound SFX_Valid", shown);
        Assert.Contains("Sound stopped SFX_Applaude", shown);
        Assert.IsType<SoloServiceState>(state);
    }

    [Fact]
    public void ServiceShowsTheSetAndScoresThenTossAndAGoodServeGoOnToTheRally()
    {
        Start("Solo");
        string shown = Do("wait 0.6", "swing", "look");
        Assert.Contains("Set=Set 1", shown);
        Assert.Contains("LeftFace=face_player, RightFace=face_cpu, PlayerScore=You 0 | games 0 0 0", shown);
        Assert.Equal(Player.ServingState.Preparing, mode.player.serveState);
        Do("wait 1", "swing");
        Assert.Equal(Player.ServingState.Go, mode.player.serveState);
        Assert.Contains("Event Continue", Do("wait 0.5", "swing"));
        Assert.IsType<SoloPlayState>(state);
    }

    [Fact]
    public void ServerFollowsTheSetCount()
    {
        Start("Solo");
        Assert.True(mode.player.isServing);
        Serve(1);
        Assert.True(mode.opponent.isServing);
        Assert.False(mode.player.isServing);
    }

    [Fact]
    public void GamePointAndMatchPointPlayTheirSounds()
    {
        Start("Solo");
        mode.scoreProcessing.playerScore.points = 3;
        Assert.Contains("Sound SFX_GamePoint", Serve(0));
        mode.scoreProcessing.playerScore.setsWon[0] = true;
        mode.scoreProcessing.playerScore.games[1] = 5;
        Assert.Contains("Sound SFX_MatchPoint", Serve(1));
    }

    [Fact]
    public void AFaultServeLosesThePointAndTooLittleHoldingFailsTheServe()
    {
        Start("Solo");
        Do("wait 1.6", "swing", "swing");
        Assert.Equal(Player.ServingState.GoButFailed, mode.player.serveState);
        Assert.Contains("Floating text Out", Do("wait 1"));
        Assert.Equal(1, mode.scoreProcessing.opponentScore.points);
        Serve(0);
        Do("wait 0.6", "swing", "wait 0.4", "swing");
        Assert.Equal(Player.ServingState.Failed, mode.player.serveState);
        Do("wait 1.6");
        Assert.Equal(Player.ServingState.Preparing, mode.player.serveState);
    }

    [Fact]
    public void ASwingAfterTheBounceReturnsTheBallAndSwitchesTurns()
    {
        Start("Solo");
        Serve(1);
        Do("wait 3.7");
        Assert.IsType<SoloPlayState>(state);
        Assert.True(mode.player.hasTurn);
        Assert.Contains("Event SwitchTurn", Do("swing"));
        Assert.True(mode.opponent.hasTurn);
        Assert.False(mode.player.hasTurn);
        mode.opponent.aiPlayer.minReactionTime = mode.opponent.aiPlayer.maxReactionTime = 0.3f;
        Assert.Contains("Event SwitchTurn", Do("wait 1.5"));
        Assert.True(mode.player.hasTurn);
    }

    [Fact]
    public void AnEarlySwingGoesOutAndTheServiceFollows()
    {
        Start("Solo");
        Serve(1);
        Do("wait 3", "swing");
        Assert.Contains("Floating text Out", Do("wait 1"));
        Assert.True(mode.faultArrow.activeSelf);
        Assert.Equal(1, mode.scoreProcessing.opponentScore.points);
        Do("wait 1.6");
        Assert.IsType<SoloServiceState>(state);
    }

    [Fact]
    public void ASecondBounceWinsThePointForTheHitterAndTheMatchEndsInTheResult()
    {
        Start("Solo");
        mode.opponent.aiPlayer.minReactionTime = mode.opponent.aiPlayer.maxReactionTime = 5f;
        TennisScore score = mode.scoreProcessing.playerScore;
        score.setsWon[0] = true;
        score.games[0] = 6;
        score.games[1] = 5;
        score.points = 3;
        Serve(1);
        mode.firstServerIsPlayer = false;
        Serve(1);
        Do("wait 2", "swing", "wait 0.5", "swing");
        Assert.Contains("Floating text Second bounce!", Do("wait 2.5"));
        Do("wait 1.6");
        Assert.IsType<SoloResultState>(state);
    }

    [Fact]
    public void ResultShowsTheWinAndGrowsSavesAndLevelsUpTheXp()
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "PlayerData.txt"), "1 400");
        Start("Solo");
        TennisScore score = mode.scoreProcessing.playerScore;
        score.setsWon[0] = score.setsWon[1] = true;
        score.games[0] = score.games[1] = 6;
        score.totalPoints = 48;
        mode.setCount = 2;
        mode.EnterState(4);
        string shown = Do("wait 6", "look");
        Assert.Contains("Result=You win!, Sets=6-0 6-0 , Level=Level 1", shown);
        Assert.Contains("Sound SFX_XP", shown);
        Assert.Contains("Sound stopped SFX_XP", shown);
        Assert.Contains("Sound SFX_Level_Up", shown);
        Assert.Contains("LevelUpText=Level up! 2, Unlock=Unlocked: Clay court", shown);
        Assert.Equal("2 340", File.ReadAllText(Path.Combine(Application.persistentDataPath, "PlayerData.txt")));
    }

    [Fact]
    public void ResultPlaysAgainWithSpaceAndGoesBackToTheMenuWithEscapeOrBack()
    {
        Start("Solo");
        mode.scoreProcessing.opponentScore.points = 2;
        mode.EnterState(4);
        Do("key Space");
        Assert.IsType<SoloServiceState>(state);
        Assert.Equal(0, mode.scoreProcessing.opponentScore.points);
        mode.EnterState(4);
        Do("key Escape", "wait 0.1");
        Assert.Null(mode);
        Assert.Contains("Panel MainMenuPanel", Do("look"));
        Start("Solo");
        mode.EnterState(4);
        Do("click Menu", "wait 0.1");
        Assert.Null(mode);
    }

    [Fact]
    public void ScoringCountsGamesWithTwoAheadSetsAtSixWithTwoAheadAndTheMatchAtTwoSets()
    {
        TennisGameMode game = new GameObject().AddComponent<TennisGameMode>();
        TennisScore player = game.scoreProcessing.playerScore, opponent = game.scoreProcessing.opponentScore;
        player.points = opponent.points = 3;
        game.ScorePoint(true);
        game.ScorePoint(false);
        Assert.Equal(4, player.points);
        Assert.Equal(0, player.games[0]);
        game.ScorePoint(true);
        game.ScorePoint(true);
        Assert.Equal(1, player.games[0]);
        Assert.Equal(0, player.points + opponent.points);
        player.games[0] = 5;
        opponent.games[0] = 5;
        for (int i = 0; i < 4; ++i)
            game.ScorePoint(true);
        Assert.False(player.setsWon[0]);
        Assert.Equal(0, game.setCount);
        Assert.True(game.CheckIfMatchPoint(opponent) == false);
        for (int i = 0; i < 4; ++i)
            game.ScorePoint(true);
        Assert.True(player.setsWon[0]);
        Assert.Equal(1, game.setCount);
        Assert.True(game.needNewSetPanel);
        player.games[1] = 5;
        Assert.True(game.CheckIfMatchPoint(player));
        Assert.False(game.CheckIfMatchPoint(opponent));
        for (int i = 0; i < 3; ++i)
            Assert.False(game.ScorePoint(true));
        Assert.True(game.ScorePoint(true));
        Assert.Equal(15, player.totalPoints);
    }

    [Fact]
    public void XpCanGainSeveralLevelsAtOnce()
    {
        TPPlayerData data = new TPPlayerData();
        Assert.Equal(2, data.IncreaseXp(1600f));
        Assert.Equal(3, data.GetLevel());
        Assert.Equal(100f, data.xp);
        Assert.Equal(1500f, data.xpToLevelUp);
    }

    [Fact]
    public void AHandlerThatRemovesItselfWhileCalledLetsTheOthersRun()
    {
        int calls = 0;
        System.Action<BKEventParameter> once = null;
        once = a => { calls++; BKMessageManager.Instance.RemoveHandler("Ping", once); };
        BKMessageManager.Instance.AddHandler("Ping", once);
        BKMessageManager.Instance.AddHandler("Ping", a => calls += 10);
        BKMessageManager.Instance.Broadcast("Ping", new BKEventParameter());
        BKMessageManager.Instance.Broadcast("Ping", new BKEventParameter());
        Assert.Equal(21, calls);
    }
}
