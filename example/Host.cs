using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;

/// <summary>
/// The engine's part: starts the game at StartScene, builds each scene when the game loads it,
/// runs frames and delivers taps, clicks, pause and quit.
/// </summary>
public static class Host
{
    public static string settingsUrl;

    public static void Start(bool debugBuild, string saveFolder, string settingsFolder = null)
    {
        Directory.CreateDirectory(saveFolder);
        Application.persistentDataPath = saveFolder;
        Debug.isDebugBuild = debugBuild;
        SettingsHost.Stop();
        settingsUrl = SettingsHost.Start(settingsFolder ?? Path.Combine(AppContext.BaseDirectory, "SettingsHost"));
        Environment.SetEnvironmentVariable("WWW_REDIRECT", "https://settings-host.example=" + settingsUrl);
        EngineHost.buildScenes = Enum.GetValues(typeof(Scenes)).Cast<Scenes>().OrderBy(s => (int)s).Select(s => s.ToString()).ToList();
        EngineHost.sceneBuilder = GameScenes.Build;
        EngineHost.LoadFirstScene("StartScene");
    }

    /// <summary>
    /// A tap on the screen: what the UI doesn't take falls through to UICamera.fallThrough.
    /// </summary>
    public static void Tap(float x, float y)
    {
        Input.mousePosition = new Vector3(x, y, 0f);
        if (UICamera.fallThrough != null)
        {
            UICamera.fallThrough.SendMessage("OnClick");
        }
    }

    public static void Send(string objectName, string message)
    {
        GameObject.Find(objectName).SendMessage(message);
    }

    /// <summary>
    /// Runs 60 frames a second in real time, as a device would.
    /// </summary>
    public static void RealTime(float seconds)
    {
        for (int i = 0; i < (int)(seconds * 60f); i++)
        {
            EngineHost.Frame();
            Thread.Sleep(16);
        }
    }
}
