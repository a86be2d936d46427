/*
 * Checks the launch path. A release build goes straight to SceneMain, counting the first session
 * with music off and prefs encrypted. A debug build waits in StartScene until an environment is
 * chosen. State written at pause and quit is read back when a new process launches.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Analytics;
using Xunit;

public class BootTests : GameTest
{
    [Fact]
    public void ReleaseBuildLaunchesTheGameOnTheOceanTable()
    {
        Boot();

        Assert.Equal("SceneMain", Application.loadedLevelName);
        Assert.Equal(100, gEconomy.generalSettings.maxKarma);
        Assert.Equal(1, cMasterPrefs.Instance.SessionNumber);
        Assert.False(cMasterPrefs.Instance.MusicSoundOn);
        Assert.True(EncPlayerPrefs.HavePrefsEncrypted);
        var open = Analytics.events.Single(e => e.Key == "Game Open").Value;
        Assert.Equal("1", open["Game_Level"]);
        Assert.Equal("0_1", open["quest_Level"]);
        Assert.Equal("English", open["Device_Language"]);
    }

    [Fact]
    public void DebugBuildWaitsForTheEnvironmentChoice()
    {
        Host.Start(true, save);
        EngineHost.Frames(3);
        Assert.Equal("StartScene", Application.loadedLevelName);

        // Choosing staging sets the server URLs at once; SceneMain is only reached after two more
        // frames.
        Host.Send("StartScene", "StagingClicked");
        Assert.Equal("https://staging-api-host.example/iap/credit_transaction", gConstants.SERVER_URL_IAP_SUBMISSION);
        EngineHost.Frames(2);

        Assert.Equal("SceneMain", Application.loadedLevelName);
    }

    [Fact]
    public void APausedGameIsReadBackAtTheNextLaunch()
    {
        Boot();
        Host.Tap(240, 240);
        cMasterPrefs.Instance.TableId = (int)TableType.JUNGLE;
        // Pause then quit writes the table items, so the saved TableItems string holds the coin
        // the tap put on the table.
        EngineHost.Pause(true);
        EngineHost.Quit();
        Assert.Contains("coinSmall", EncPlayerPrefs.GetString("TableItems"));

        // After NewProcess the values come from the save: session 2, 99 coins and the jungle
        // table's scene.
        NewProcess();
        Boot();

        Assert.Equal(2, cMasterPrefs.Instance.SessionNumber);
        Assert.Equal(99, cMasterPrefs.Instance.Coins);
        Assert.Equal("SceneJungle", Application.loadedLevelName);
    }
}
