using System.Linq;
using UnityEngine;
using Xunit;

public class WatchAndModeTests : Game
{
    /// <summary>
    /// Counts only labels that match the title exactly and are active in the hierarchy, so a popup
    /// that is hidden but not destroyed counts as zero.
    /// </summary>
    static int Popups(string a_title)
    {
        return main.ui.root.GetComponentsInChildren<UILabel>().Count(l => l.text == a_title && l.gameObject.activeInHierarchy);
    }

    [Fact]
    public void NoWatchShowsItsPopupOnceAndItGoesWhenTheWatchConnects()
    {
        main.logic.StartGameMode("Solo");
        Assert.Equal(1, Popups("No watch connected"));
        Do("watch on", "wait 0.1");
        Assert.Equal(0, Popups("No watch connected"));
        // The watch is dropped twice on purpose: the second disconnect must not stack another
        // popup, so exactly one is expected.
        Do("click Next", "watch off", "watch off");
        Assert.Equal(1, Popups("No watch connected"));
        Do("watch on", "wait 0.1");
        Assert.Equal(0, Popups("No watch connected"));
        Assert.IsType<SoloServiceState>(state);
    }

    [Fact]
    public void CancelOnTheWatchPopupLeavesTheMatchForTheMenu()
    {
        Start("Solo");
        Do("watch off", "click Cancel", "wait 0.1");
        Assert.Null(mode);
        Assert.Equal("Panel MainMenuPanel: Label=Solo, Label=Accelero, Label=Motion, Label=Multi", Do("look").Split('\n')[2].Trim());
    }

    [Fact]
    public void PauseShowsTheResumePopupAndStopsTimeUntilResumed()
    {
        Start("Solo");
        Do("pause");
        Assert.Equal(1, Popups("Pause"));
        Assert.Equal(0f, Time.timeScale);
        Do("click Resume", "wait 0.1");
        Assert.Equal(0, Popups("Pause"));
        Assert.Equal(1f, Time.timeScale);
        // Losing the watch while paused swaps the Pause popup for the watch popup rather than
        // showing both.
        Do("pause", "watch off");
        Assert.Equal(0, Popups("Pause"));
        Assert.Equal(1, Popups("No watch connected"));
        // Pausing while the watch popup is up shows no Pause popup but still stops time;
        // reconnecting alone brings the time scale back to 1.
        Do("watch on", "watch off", "pause");
        Assert.Equal(0, Popups("Pause"));
        Assert.Equal(0f, Time.timeScale);
        Do("watch on");
        Assert.Equal(0, Popups("No watch connected"));
        Assert.Equal(1f, Time.timeScale);
        Serve(0);
        // A disconnect in mid rally keeps the play state; the watch popup is expected once the
        // next serve has run.
        Do("wait 1.6", "swing", "wait 0.5", "swing", "watch off");
        Assert.IsType<SoloPlayState>(state);
        Serve(0);
        Assert.Equal(1, Popups("No watch connected"));
        Do("watch on", "pause", "click Resume", "wait 0.1");
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void MotionCalibrationIntroGoesOnWithNextOrAfterItsTime()
    {
        Start("Motion", false);
        Assert.IsType<MotionCalibrationIntroState>(state);
        Do("wait 5");
        Assert.IsType<TennisCalibrationState>(state);
        Assert.Equal(MotionSkeleton.Mode.TennisCalibration, MotionSkeleton.mode);
    }

    [Fact]
    public void CalibrationAsksForTheLeftPoseThenTheRightThenStartsTheMatch()
    {
        Start("Motion");
        Assert.IsType<TennisCalibrationState>(state);
        // The left pose must come first, so the right poses and LeftHit alone leave calibration
        // running. LeftUp then has to be held past 0.8 s, and 1.1 s is enough.
        Do("hotspot RightUp on", "hotspot RightHit on", "hotspot LeftHit on", "wait 0.5");
        Assert.IsType<TennisCalibrationState>(state);
        Do("hotspot LeftUp on", "wait 0.8");
        Assert.IsType<TennisCalibrationState>(state);
        Do("wait 0.3");
        Assert.IsType<TennisIntroState>(state);
        // The Resume hotspot has to be held past 0.5 s; by 1.4 s the popup has closed.
        Do("pause", "hotspot Resume on", "wait 0.5");
        Assert.Equal(1, Popups("Pause"));
        Do("wait 0.9");
        Assert.Equal(0, Popups("Pause"));
    }

    [Fact]
    public void MotionStatesSizeTheHotspotsFromTheArmSpreadAndAHandOverThemServes()
    {
        Start("Motion");
        mode.EnterState(7);
        Do("hotspot Next on", "wait 1.4");
        Assert.IsType<MotionServiceState>(state);
        MotionGameplayPanel panel = Panel<MotionGameplayPanel>();
        // Expected values for an arm spread of 0.4: stretch offset 0.6, left spot x 0.1, right
        // spot width 0.2. A spread of 0 gives a stretch width of 0.1.
        Do("arms 0.4");
        Assert.Equal(0.6f, panel.stretchOffset.relativeSize.x, 4);
        Assert.Equal(0.1f, panel.leftSpot.position2D.x, 4);
        Assert.Equal(0.2f, panel.rightSpot.size.x, 4);
        Do("arms 0.95");
        Assert.Equal(0.6f, panel.stretchWidth.relativeSize.x, 4);
        Do("wait 1.5", "hotspot LeftSpot on");
        Assert.Equal(Player.ServingState.Go, mode.player.serveState);
        Assert.Contains("Event Continue", Do("wait 0.6"));
        Assert.IsType<MotionPlayState>(state);
        Do("arms 0");
        Assert.Equal(0.1f, Panel<MotionGameplayPanel>().stretchWidth.relativeSize.x, 4);
    }

    [Fact]
    public void AcceleroShowsTheMotionServicePanelWhenThePlayerServes()
    {
        Start("Accelero");
        Assert.IsType<AcceleroServiceState>(state);
        Assert.Contains("Panel MotionServicePanel", Do("look"));
        Serve(1);
        Assert.DoesNotContain("Panel MotionServicePanel", Do("look"));
    }

    [Fact]
    public void MultiStopsTheGladiatorsSoundsAndCountsDownToTheIntro()
    {
        string shown = Start("Multi", false);
        Assert.Contains("Sound stopped SFX_Gladiator2", shown);
        Assert.Contains("Count=3", Do("look"));
        Assert.Contains("Count=1", Do("wait 2", "look"));
        // Even with introCamAnimator null, the end of the countdown still reaches the intro with
        // the camera manager active.
        mode.cnfGameMode.introCamAnimator = null;
        Do("wait 1");
        Assert.IsType<TennisIntroState>(state);
        Assert.True(mode.cameraManager.gameObject.activeSelf);
        // Players get gladiator ids 1 and 2 in list order.
        Assert.Equal(new[] { 1, 2 }, mode.playerList.Select(p => p.gladiatorId));
    }
}
