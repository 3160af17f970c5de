// The host's part: boots Main as Unity's scene would, then reads commands on standard input, one a line,
// and stands in for the player's hands (clicks, keys, drags, the watch, the motion camera and the app's lifecycle).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Runs the game from standard input: commands are parsed by Run, each returns how many 1/30 s
/// frames to advance, and Do runs those frames.
/// </summary>
static class Program
{
    /// <summary>
    /// Each simulated frame advances 1/30 s, so `wait 1` runs 30 frames and `wait 0.5` runs 15.
    /// </summary>
    const float FrameTime = 1f / 30f;

    /// <summary>
    /// Hot spots held by `hotspot NAME on`; before every frame each one found Available is set back
    /// to Triggering, so a held hand keeps triggering until switched off.
    /// </summary>
    static readonly HashSet<HotSpot> s_hands = new HashSet<HotSpot>();

    static void Main()
    {
        // Boot runs one frame before the first line is read, so Main's startup has happened when
        // commands arrive.
        Boot();
        string line;
        while ((line = Console.ReadLine()) != null)
            Do(line);
    }

    internal static void Boot()
    {
        new GameObject("Boot").AddComponent<global::Main>();
        EngineLoop.Frame(FrameTime);
    }

    /// <summary>
    /// Blank lines are skipped without echo; otherwise the trimmed line is echoed after "&gt; ",
    /// Run applies the command and gives the frame count, and each frame first reasserts the held
    /// hands.
    /// </summary>
    internal static void Do(string a_line)
    {
        string[] words = a_line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        Console.WriteLine("> " + a_line.Trim());
        int frames = Run(words);
        for (int i = 0; i < frames; ++i)
        {
            // The `h &&` test uses the component's bool conversion, so held hot spots whose
            // objects no longer exist are passed over.
            foreach (HotSpot hand in s_hands.Where(h => h && h.HotSpotStatus == HotSpot.EHotSpotState.Available))
                hand.HotSpotStatus = HotSpot.EHotSpotState.Triggering;
            EngineLoop.Frame(FrameTime);
        }
    }

    static SmartWatchInput Watch
    {
        get { return global::Main.instance.input.inputsByType[BKInputDeviceType.SmartWatch] as SmartWatchInput; }
    }

    /// <summary>
    /// Takes the last active object with that name in GameObject.all, so a later-created duplicate
    /// wins; on no match it prints a notice and returns null.
    /// </summary>
    static GameObject Find(string a_name)
    {
        GameObject go = GameObject.all.LastOrDefault(o => o.name == a_name && o.activeInHierarchy);
        if (go == null)
            Console.WriteLine("No active object named " + a_name);
        return go;
    }

    /// <summary>
    /// Returns frames to run after the command: 1 for most commands, 0 for look and for unknown
    /// words (which print the help line), and for wait the seconds divided by FrameTime and
    /// rounded.
    /// </summary>
    internal static int Run(string[] a_words)
    {
        switch (a_words[0])
        {
            case "wait":
                // Invariant culture makes "0.5" parse the same whatever the machine's locale.
                return (int)Math.Round(float.Parse(a_words[1], System.Globalization.CultureInfo.InvariantCulture) / FrameTime);
            case "click":
                UICamera.Notify(Find(a_words[1]), "OnClick", null);
                break;
            case "key":
                Input.Press(Enum.Parse<KeyCode>(a_words[1]));
                break;
            case "drag":
                GameObject dragged = Find(a_words[1]);
                // A drag is press, one drag delta and release, all sent to the same object before
                // the frame runs.
                UICamera.Notify(dragged, "OnPress", true);
                UICamera.Notify(dragged, "OnDrag", new Vector2(float.Parse(a_words[2]), float.Parse(a_words[3])));
                UICamera.Notify(dragged, "OnPress", false);
                break;
            case "watch":
                if (a_words[1] == "on")
                    Watch.OnWatchConnected();
                else
                    Watch.OnWatchDisconnected();
                break;
            case "swing":
                Watch.OnWatchSwing();
                break;
            case "hotspot":
                HotSpot hotspot = Find(a_words[1])?.GetComponent<HotSpot>();
                // "on" adds the hot spot to the held set; any other word removes it and, only if
                // it was held, returns it to Available.
                if (hotspot && a_words[2] == "on")
                    s_hands.Add(hotspot);
                else if (hotspot && s_hands.Remove(hotspot))
                    hotspot.HotSpotStatus = HotSpot.EHotSpotState.Available;
                break;
            case "arms":
                MotionSkeleton.handsDistance = float.Parse(a_words[1], System.Globalization.CultureInfo.InvariantCulture);
                break;
            case "pause":
            case "resume":
                // The array snapshot keeps the walk stable if a pause handler activates or creates
                // objects.
                foreach (GameObject go in GameObject.all.Where(o => o.activeInHierarchy).ToArray())
                    go.Send("OnApplicationPause", a_words[0] == "pause");
                break;
            case "look":
                // Look only prints, so it returns 0 frames and the scene does not advance.
                Look();
                return 0;
            case "widgets":
                Widgets.Load();
                break;
            default:
                Console.WriteLine("Commands: wait S, click NAME, key KEYCODE, drag NAME DX DY, watch on|off, swing, hotspot NAME on|off, arms X, pause, resume, look, widgets");
                return 0;
        }
        return 1;
    }

    static void Look()
    {
        // Prints the current state's type name, or "menu" when there is no game mode or state,
        // then each active top-level UI panel except Widgets with its active non-empty labels as
        // name=text.
        AGameMode gameMode = global::Main.instance.logic.currentGameMode;
        Console.WriteLine("State: " + (gameMode && gameMode.currentState != null ? gameMode.currentState.GetType().Name : "menu"));
        foreach (Transform panel in global::Main.instance.ui.root.children.Where(t => t.gameObject.activeSelf && t.name != "Widgets"))
        {
            IEnumerable<string> labels = panel.GetComponentsInChildren<UILabel>().Where(l => l.gameObject.activeInHierarchy && l.text.Length > 0).Select(l => l.name + "=" + l.text);
            Console.WriteLine("Panel " + panel.name + ": " + string.Join(", ", labels));
        }
        CarouselBase carousel = global::Main.instance.ui.root.GetComponentsInChildren<CarouselBase>().FirstOrDefault(c => c.gameObject.activeInHierarchy);
        // The highlighted carousel button is taken as the one whose first child has an x scale of
        // exactly 1.
        if (carousel)
            Console.WriteLine("Carousel: " + carousel.buttons.First(b => b.transform.GetChild(0).localScale.x == 1f).name);
        Widgets.Look();
    }
}
