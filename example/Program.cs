/*
 * Runs the game headless from the command line. It starts the host with the build type and save
 * folder, then replays each argument as an event against the running game, in the order given.
 * Events advance frames or real time, send messages, clicks and taps, invoke static methods, and
 * pause, resume or quit; state prints the prefs and counters, and the settings host is stopped
 * after the last event.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// dotnet run --project example -- [debug|release] [save=DIR] EVENT...
/// Events, in order: frames=N, seconds=S (frames in real time), send=Object.Message, click=Object, tap=X,Y,
/// call=Class.Method[:arg] (a button's static call), pause, resume, quit, state.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        bool debugBuild = args.Contains("debug");
        // With no save= argument, the save folder is game-example in the system temp folder; when
        // several are given, the first one wins.
        string save = args.Where(a => a.StartsWith("save=")).Select(a => a.Substring(5)).FirstOrDefault()
            ?? Path.Combine(Path.GetTempPath(), "game-example");
        Host.Start(debugBuild, save);
        // Every argument passes through here, including debug, release and save=, which match no
        // case and are only echoed.
        foreach (string arg in args)
        {
            // Splitting at the first '=' only keeps any later '=' signs inside the value.
            string[] kv = arg.Split(new[] { '=' }, 2);
            string value = kv.Length > 1 ? kv[1] : string.Empty;
            Console.WriteLine("> " + arg);
            switch (kv[0])
            {
                case "frames": EngineHost.Frames(int.Parse(value)); break;
                case "seconds": Host.RealTime(float.Parse(value)); break;
                // send=Hud.Show sends Show to the object named Hud; any text after a second dot is
                // dropped.
                case "send": Host.Send(value.Split('.')[0], value.Split('.')[1]); break;
                case "click": Host.Send(value, "OnClick"); break;
                case "tap": Host.Tap(float.Parse(value.Split(',')[0]), float.Parse(value.Split(',')[1])); break;
                case "call": Call(value); break;
                case "pause": EngineHost.Pause(true); break;
                case "resume": EngineHost.Pause(false); break;
                case "quit": EngineHost.Quit(); break;
                case "state": PrintState(); break;
            }
        }
        SettingsHost.Stop();
        return 0;
    }

    static void Call(string value)
    {
        string[] parts = value.Split(':');
        // The split is at the last dot, so "A.B.Go:2" gives type "A.B", method "Go" and one
        // argument "2".
        string typeName = parts[0].Substring(0, parts[0].LastIndexOf('.'));
        string methodName = parts[0].Substring(parts[0].LastIndexOf('.') + 1);
        // The type is looked up by full name in the game's assembly; only static methods can be
        // invoked, because Invoke gets no target object.
        Type type = typeof(cAppManager).Assembly.GetType(typeName);
        // Parameters left out take their defaults.
        MethodInfo method = type.GetMethods().First(m => m.Name == methodName && m.GetParameters().Length >= parts.Length - 1
            && m.GetParameters().Count(p => !p.IsOptional) <= parts.Length - 1);
        // Each given argument is converted to its parameter's type, with enums parsed by name;
        // parameters past the given ones take their default values.
        object[] callArgs = method.GetParameters().Select((p, i) => i + 1 >= parts.Length ? p.DefaultValue : p.ParameterType.IsEnum
            ? Enum.Parse(p.ParameterType, parts[i + 1]) : Convert.ChangeType(parts[i + 1], p.ParameterType)).ToArray();
        method.Invoke(null, callArgs);
    }

    static void PrintState()
    {
        cMasterPrefs prefs = cMasterPrefs.Instance;
        Console.WriteLine("state: scene=" + Application.loadedLevelName + " ui=" + cUI.activeId + " coins=" + prefs.Coins
            + " bucks=" + prefs.Dollars + " goldBars=" + prefs.GoldBars + " potions=" + prefs.InstantKarmaCount
            + " tokens=" + prefs.SpinTokens + " level=" + prefs.Level + " session=" + prefs.SessionNumber
            + " limiter=" + gSimulation.limiterCount + " tableItems=" + cSpawner.tableItems.Count
            + " server=" + gConstants.BASE_URL + " weekendSale=" + cSaleSettings.isWeekendSale);
    }
}
