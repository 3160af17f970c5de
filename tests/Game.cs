using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the program afresh for each test, as the example does, and reads what it shows on the console.
public abstract class Game : IDisposable
{
    readonly StringWriter m_console = new StringWriter();
    readonly TextWriter m_stdout = Console.Out;

    protected Game()
    {
        foreach (GameObject go in GameObject.all.ToArray())
            go.DestroyNow();
        EngineLoop.s_invokes.Clear();
        EngineLoop.s_destroying.Clear();
        Time.timeScale = 1f;
        UICamera.selectedObject = null;
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Directory.CreateTempSubdirectory().FullName);
        Console.SetOut(m_console);
        Program.Boot();
    }

    public void Dispose()
    {
        Console.SetOut(m_stdout);
    }

    internal static Main main { get { return Main.instance; } }
    internal static SmartWatchInput watch { get { return main.input.inputsByType[BKInputDeviceType.SmartWatch] as SmartWatchInput; } }
    internal static TennisGameMode mode { get { return main.logic.currentGameMode as TennisGameMode; } }
    internal static AGameState state { get { return mode.currentState; } }

    // Runs the example's commands, one a line; returns what they printed.
    internal string Do(params string[] a_lines)
    {
        return Shown(() => { foreach (string line in a_lines) Program.Do(line); });
    }

    internal string Shown(Action a_action)
    {
        int start = m_console.GetStringBuilder().Length;
        a_action();
        return m_console.ToString().Substring(start);
    }

    internal static T Find<T>(string a_name)
    {
        return GameObject.all.Last(go => go.name == a_name && go.activeInHierarchy).GetComponent<T>();
    }

    internal static T Panel<T>() where T : BKPanel
    {
        return main.ui.root.GetComponentsInChildren<T>().Single();
    }

    // Starts a mode from the menu with the watch connected, and passes its intro.
    internal string Start(string a_mode, bool a_passIntro = true)
    {
        return Do("watch on") + Shown(() => main.logic.StartGameMode(a_mode)) + Do(a_passIntro ? "click Next" : "wait 0.1");
    }

    // Enters the service again with the given set and no new-set panel.
    internal string Serve(int a_setCount)
    {
        mode.setCount = a_setCount;
        mode.needNewSetPanel = false;
        return Shown(() => mode.EnterState(1));
    }
}
