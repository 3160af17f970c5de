// The `widgets` command: a small scene of the UI controls that the game itself does not use, as a scene file would hold them.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

static class Widgets
{
    /// <summary>
    /// Parent of every widget built by Load; Add uses it when no parent is given, and Look prints
    /// nothing while it is unset.
    /// </summary>
    static Transform s_root;

    static GameObject Add(string a_name, Transform a_parent = null)
    {
        GameObject go = new GameObject(a_name);
        go.transform.parent = a_parent ?? s_root;
        return go;
    }

    /// <summary>
    /// The root is deactivated first and activated last, so the components' enable handlers run
    /// once, after every field, event key and child below has been set.
    /// </summary>
    internal static void Load()
    {
        s_root = new GameObject("Widgets").transform;
        s_root.gameObject.SetActive(false);
        // Placed under the UI root as a panel named Widgets, which Program's panel listing skips.
        s_root.parent = global::Main.instance.ui.root;
        SmartWatchInput watch = global::Main.instance.input.inputsByType[BKInputDeviceType.SmartWatch] as SmartWatchInput;

        SimpleButton simple = Add("SimpleButton").AddComponent<SimpleButton>();
        simple.ClickButtonEvent += () => Console.WriteLine("SimpleButton clicked");

        BKToggle toggle = Add("Toggle").AddComponent<BKToggle>();
        toggle.defaultState = true;
        // The toggle starts on and shows its selected look through an alpha tween.
        toggle.selectedLook = BKPanel.AddTween<TweenAlpha>(toggle.gameObject);

        GameObject groupGo = Add("Group");
        MultiSelectionGroup group = groupGo.AddComponent<MultiSelectionGroup>();
        // Three options under one group, only the first on by default, with a minimum selection
        // count of one.
        group.minimumSelectionCount = 1;
        group.widgets = new SelectableWidget[3];
        for (int i = 0; i < 3; ++i)
        {
            group.widgets[i] = Add("Option" + i, groupGo.transform).AddComponent<SelectableWidget>();
            group.widgets[i].defaultState = (i == 0);
        }

        RemoteFoundFeedback found = Add("RemoteFound").AddComponent<RemoteFoundFeedback>();
        found.show = BKPanel.AddTween<TweenAlpha>(found.gameObject);
        found.pulse = BKPanel.AddTween<TweenScale>(found.gameObject);
        // The watch's connect and disconnect events drive the found feedback, so `watch on` and
        // `watch off` show it.
        watch.onConnect += () => found.Found(true);
        watch.onDisconnect += () => found.Found(false);

        GameObject navigation = Add("CarouselNav");
        navigation.AddComponent<CarouselEventKeyNavigation>();
        NavigationFeedback feedback = navigation.AddComponent<NavigationFeedback>();
        feedback.halo = BKPanel.AddTween<TweenAlpha>(Add("Halo", navigation.transform));
        feedback.pulse = BKPanel.AddTween<TweenScale>(Add("Pulse", navigation.transform));
        // selectOnEnable is set before the root is activated, so it applies to the first enable.
        navigation.AddComponent<NavigationFocus>().selectOnEnable = true;

        GameObject carouselGo = Add("LanguageCarousel");
        CarouselBase carousel = carouselGo.AddComponent<CarouselBase>();
        Add("CarouselInput", carouselGo.transform).AddComponent<CarouselInputPanel>();
        string[] languages = { "en", "fr" };
        carousel.buttons = new CarouselButton[languages.Length];
        // Each language gets a button with a Flag sprite child, the data key and an atlas name
        // such as "flag_en", and is initialised before the carousel is enabled.
        for (int i = 0; i < languages.Length; ++i)
        {
            GameObject go = Add("Lang_" + languages[i], carouselGo.transform);
            LanguageSelectionButton button = go.AddComponent<LanguageSelectionButton>();
            button.eventKey = "Language";
            button.sprite = Add("Flag", go.transform).AddComponent<UISprite>();
            LanguageSelectionButtonData data = new LanguageSelectionButtonData();
            data.languageKey = languages[i];
            data.flagAtlasName = "flag_" + languages[i];
            button.Init(data);
            carousel.buttons[i] = button;
        }

        GameObject rumbleGo = Add("RumbleButton");
        BKButton rumble = rumbleGo.AddComponent<BKButton>();
        rumble.behaviour = BKButton.EButtonBehaviour.ClickAndRumble;
        rumble.eventKey = "RumbleClicked";
        // One sprite serves as both touch and motion background; Look reads its colour through the
        // motion field.
        rumble.touchBackgroundSprite = rumble.motionBackgroundSprite = rumbleGo.AddComponent<UISprite>();
        rumble.isUsingRumbleDetectionEvent = true;
        rumble.onRumbleDetectedEventKey = "RumbleDetected";
        rumble.onRumbleDetectedSoundToPlay = "SFX_Rumble";

        // Ties the rumble button to Motion input and the simple button to Remote input through
        // separate dependency objects.
        AddInputDependency(rumble, BKInputDeviceType.Motion);
        AddInputDependency(simple, BKInputDeviceType.Remote);

        // Buttons whose event key is still empty take their object name as key.
        foreach (BKAEventButton button in s_root.GetComponentsInChildren<BKAEventButton>().Where(b => b.eventKey.Length == 0))
            button.eventKey = button.name;
        s_root.gameObject.SetActive(true);
    }

    /// <summary>
    /// Builds a helper object named "InputDependent" plus the script's object name under the root,
    /// listing one input and one script to handle.
    /// </summary>
    static void AddInputDependency(MonoBehaviour a_script, BKInputDeviceType a_input)
    {
        InputDependentBehaviours dependency = Add("InputDependent" + a_script.name).AddComponent<InputDependentBehaviours>();
        dependency.targetInputs = new List<BKInputDeviceType> { a_input };
        dependency.scriptsToHandle = new MonoBehaviour[] { a_script };
    }

    internal static void Look()
    {
        // Without a prior `widgets` command there is nothing to report.
        if (!s_root)
            return;
        foreach (Component c in s_root.GetComponentsInChildren<Component>())
        {
            // The type tests run in order, so a component matching an earlier type is reported
            // only under that one; tweens show factor to two decimals, style and "playing" while
            // enabled.
            if (c is ATwoStateWidget widget)
                Console.WriteLine(c.name + ": " + (widget.currentState ? "on" : "off") + (widget.enabled ? "" : " (disabled)"));
            else if (c is MultiSelectionGroup group)
                Console.WriteLine(c.name + ": selected " + string.Join(",", group.selectedIndexes) + " (" + string.Join(",", group.selectedWidgets.Select(w => w.name)) + ")");
            else if (c is UITweener tween)
                Console.WriteLine(c.name + " " + c.GetType().Name + ": " + tween.tweenFactor.ToString("0.00") + " " + tween.style + (tween.enabled ? " playing" : ""));
            else if (c is BKButton button)
                Console.WriteLine(c.name + ": " + (button.enabled ? "enabled" : "disabled") + ", color " + button.motionBackgroundSprite.color.r + " " + button.motionBackgroundSprite.color.g + " " + button.motionBackgroundSprite.color.b + (button.motionSpriteToFill ? ", gauge " + button.motionSpriteToFill.fillAmount.ToString("0.00") : ""));
        }
    }
}
