using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh as a new process would: the engine's objects are destroyed and
/// every static of the game is set back to its start value. Saves go to a folder of the test's own.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string save = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        NewProcess();
    }

    // Every static of the game as it stood before any test ran: .NET runs a type initializer only
    // once, so a new launch is made by putting these values back.
    static readonly List<(FieldInfo field, object value)> startValues = new List<(FieldInfo, object)>();

    static GameTest()
    {
        foreach (Type type in typeof(cAppManager).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
        {
            RuntimeHelpers.RunClassConstructor(type.TypeHandle);
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral))
            {
                startValues.Add((field, Copy(field.GetValue(null))));
            }
        }
    }

    static object Copy(object value)
    {
        if (value is Array array)
        {
            return array.Clone();
        }
        if (value is IEnumerable items && !(value is string))
        {
            return Activator.CreateInstance(value.GetType(), items);
        }
        return value;
    }

    /// <summary>
    /// What a new launch of the game would find: nothing in memory, the save folder as left.
    /// </summary>
    protected static void NewProcess()
    {
        SettingsHost.Stop();
        foreach ((FieldInfo field, object value) in startValues)
        {
            if (!field.IsInitOnly)
            {
                field.SetValue(null, Copy(value));
            }
            else if (field.GetValue(null) is IEnumerable items && !(items is string))
            {
                items.GetType().GetMethod("Clear", Type.EmptyTypes)?.Invoke(items, null);
            }
        }
    }

    /// <summary>
    /// A release build started at StartScene, run until the table scene is up.
    /// </summary>
    protected void Boot()
    {
        Host.Start(false, save);
        EngineHost.Frames(3);
    }

    protected static void RunSeconds(float seconds)
    {
        EngineHost.Frames((int)Math.Ceiling(seconds * 60f - 1e-4));
    }

    /// <summary>
    /// Runs frames until the condition holds (downloads finish in real time), at most maxFrames.
    /// </summary>
    protected static bool FramesUntil(Func<bool> done, int maxFrames = 3000)
    {
        for (int i = 0; i < maxFrames && !done(); i++)
        {
            EngineHost.Frame();
            Thread.Sleep(1);
        }
        return done();
    }

    protected static bool Logged(string text)
    {
        return Debug.messages.Any(m => m.Contains(text));
    }

    public void Dispose()
    {
        SettingsHost.Stop();
        foreach (string folder in new[] { save, save + "-host" })
        {
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
