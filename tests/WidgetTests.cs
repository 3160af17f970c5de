/*
 * Tests the UI widgets by sending command strings through Do (click, wait, hotspot, key, drag,
 * watch) and checking either widget fields or the returned text for "Event ..." and "Sound ..."
 * entries. Tests that need motion input call Start("Motion", false) and then Do("widgets") again.
 * Every other test runs against the state the constructor sets up.
 */
using UnityEngine;
using Xunit;

public class WidgetTests : Game
{
    public WidgetTests()
    {
        // xUnit creates a new instance for every test, so this "widgets" command runs before each
        // one.
        Do("widgets");
    }

    [Fact]
    public void MotionButtonChargesWhileItsHotspotTriggersAndClicksWhenFull()
    {
        Start("Motion", false);
        Do("widgets");
        // A 0.6 s hold is long enough for the hotspot to report detection and play its sound, but
        // too short to finish charging. The next 1 s wait, 1.6 s in total, completes the charge
        // and produces the click.
        string shown = Do("hotspot RumbleButton on", "wait 0.6");
        Assert.Contains("Event RumbleDetected", shown);
        Assert.Contains("Sound SFX_Rumble", shown);
        Assert.DoesNotContain("Event RumbleClicked", shown);
        shown = Do("wait 1");
        Assert.Contains("Event RumbleClicked", shown);
        Assert.DoesNotContain("RumbleDetected", shown);
        // Once the button has clicked, its hotspot is left Unavailable.
        Assert.Equal(HotSpot.EHotSpotState.Unavailable, Find<HotSpot>("RumbleButton").HotSpotStatus);
    }

    [Fact]
    public void RumbleOnlyButtonIgnoresPlainClicksAndAutoRepeatsItsHotspot()
    {
        Start("Motion", false);
        Do("widgets");
        BKButton button = Find<BKButton>("RumbleButton");
        button.behaviour = BKButton.EButtonBehaviour.RumbleOnly;
        button.motionIsAutoRepeating = true;
        // In RumbleOnly mode a plain click produces no RumbleClicked event.
        Assert.DoesNotContain("Event RumbleClicked", Do("click RumbleButton"));
        button.onRumbleEventSpam = true;
        string shown = Do("hotspot RumbleButton on", "wait 3.5");
        // Splitting on a marker and subtracting one counts its matches: three pieces means two
        // occurrences. Holding for 3.5 s with auto-repeat is expected to give exactly two clicks.
        // With spam on, RumbleDetected is expected more than ten times.
        Assert.Equal(2, shown.Split("Event RumbleClicked").Length - 1);
        Assert.True(shown.Split("Event RumbleDetected").Length > 10);
    }

    [Fact]
    public void DisabledButtonTakesTheDisabledColorAndEnabledItsOwn()
    {
        BKButton button = Find<BKButton>("RumbleButton");
        // Without Start("Motion"), the default input leaves the rumble button disabled, so it
        // shows the disabled color.
        Assert.False(button.enabled);
        Assert.Equal(Color.black, button.motionBackgroundSprite.color);
        button.enabled = true;
        Assert.Equal(Color.white, button.motionBackgroundSprite.color);
    }

    [Fact]
    public void SimpleButtonCallsItsEventOnlyWhileEnabled()
    {
        SimpleButton button = Find<SimpleButton>("SimpleButton");
        // currentState follows enabled, and a disabled button swallows clicks.
        Assert.True(button.currentState);
        Assert.Contains("SimpleButton clicked", Do("click SimpleButton"));
        button.enabled = false;
        Assert.False(button.currentState);
        Assert.DoesNotContain("SimpleButton clicked", Do("click SimpleButton"));
    }

    [Fact]
    public void ToggleStartsInItsDefaultStateAndShowsItsLook()
    {
        BKToggle toggle = Find<BKToggle>("Toggle");
        Assert.True(toggle.currentState);
        Assert.Equal(1f, toggle.selectedLook.tweenFactor);
        toggle.OnDeselected(false);
        // After deselection, the 2 s wait lets the selected look tween run back to 0.
        Do("wait 2");
        Assert.False(toggle.currentState);
        Assert.Equal(0f, toggle.selectedLook.tweenFactor);
    }

    [Fact]
    public void SelectionGroupSelectsAndDeselectsButKeepsTheMinimum()
    {
        MultiSelectionGroup group = Find<MultiSelectionGroup>("Group");
        Do("click Option2");
        // Option0 is already selected, so clicking Option2 adds it to the selection instead of
        // replacing it.
        Assert.Equal(new[] { 0, 2 }, group.selectedIndexes);
        Do("click Option0", "click Option2");
        // Clicking Option0 drops it, leaving only index 2. Clicking Option2 again leaves it
        // selected, because removing it would take the group below its minimum.
        Assert.Equal(new[] { 2 }, group.selectedIndexes);
        Assert.Equal("Option2", Assert.Single(group.selectedWidgets).name);
        Assert.True(group.widgets[2].currentState);
        Assert.False(group.widgets[0].currentState);
    }

    [Fact]
    public void DragMovesTheCarouselAndOnlyItsCurrentButtonClicks()
    {
        // A -80 drag moves the carousel from en to fr, so only Lang_fr responds to clicks. The two
        // later +30 drags, 60 in total, are not enough to move it back, and fr stays current.
        Do("drag CarouselInput -80 0");
        Assert.DoesNotContain("Event Language", Do("click Lang_en"));
        Assert.Contains("Event Language fr", Do("click Lang_fr"));
        Assert.Equal("flag_fr", Find<UISprite>("Flag").spriteName);
        Do("drag CarouselInput 30 0", "drag CarouselInput 30 0");
        Assert.Contains("Event Language fr", Do("click Lang_fr"));
    }

    [Fact]
    public void KeyNavigationMovesAVerticalCarouselAndFallsBackForTheOtherDirection()
    {
        CarouselKeyNavigation navigation = Find<CarouselKeyNavigation>("GameModeCarousel");
        UICamera.selectedObject = navigation.gameObject;
        // On a horizontal carousel, RightArrow advances the carousel.
        Assert.Contains("Carousel: Accelero", Do("key RightArrow", "look"));
        navigation.carousel.Direction = CarouselBase.DirectionEnum.Vertical;
        navigation.onRight = Find<Transform>("Toggle").gameObject;
        // Once the carousel is vertical, UpArrow moves it to Solo. RightArrow no longer moves it
        // and instead hands the selection to onRight.
        Do("key UpArrow", "key RightArrow");
        Assert.Same(navigation.onRight, UICamera.selectedObject);
        Assert.Contains("Carousel: Solo", Do("look"));
    }

    [Fact]
    public void EventKeyNavigationBroadcastsAndTheCarouselsMove()
    {
        string shown = Do("key LeftArrow");
        Assert.Contains("Event CarouselPrevious", shown);
        Assert.Contains("Event Language fr", Do("click Lang_fr"));
        Assert.Contains("Event GameMode Multi", Do("click Multi"));
        Assert.Contains("Event CarouselNext", Do("key RightArrow"));
    }

    [Fact]
    public void FocusedObjectShowsItsHaloAndPulseOnlyWithKeyNavigation()
    {
        NavigationFeedback feedback = Find<NavigationFeedback>("CarouselNav");
        Assert.Same(feedback.gameObject, UICamera.selectedObject);
        Assert.True(feedback.halo.enabled);
        Assert.Equal(UITweener.Style.Loop, feedback.pulse.style);

        // Under Solo input, running "widgets" with no selection leaves the selection empty.
        Start("Solo", false);
        UICamera.selectedObject = null;
        Do("widgets");
        Assert.Null(UICamera.selectedObject);
    }

    [Fact]
    public void InputDependentBehavioursEnableOnlyTheCurrentInputsScripts()
    {
        Assert.True(Find<SimpleButton>("SimpleButton").enabled);
        Assert.False(Find<BKButton>("RumbleButton").enabled);
        Start("Motion", false);
        Do("widgets");
        Assert.False(Find<SimpleButton>("SimpleButton").enabled);
        Assert.True(Find<BKButton>("RumbleButton").enabled);
    }

    [Fact]
    public void RemoteFoundFeedbackShowsWhileFoundAndHidesWhenDisabled()
    {
        RemoteFoundFeedback feedback = Find<RemoteFoundFeedback>("RemoteFound");
        // The 1.1 s wait gives the show tween time to reach its end.
        Do("watch on", "wait 1.1");
        Assert.Equal(1f, feedback.show.tweenFactor);
        Assert.Equal(UITweener.Style.Loop, feedback.pulse.style);
        Do("watch off", "wait 1.1");
        Assert.Equal(0f, feedback.show.tweenFactor);
        Do("watch on", "wait 0.5");
        // Disabling the feedback resets the show tween and stops the pulse immediately, without
        // any wait.
        feedback.enabled = false;
        Assert.Equal(0f, feedback.show.tweenFactor);
        Assert.False(feedback.pulse.enabled);
    }
}
