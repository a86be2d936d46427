/*
 * Checks the automation stats recorder, which writes CSV rows to a cpstats file in the test save
 * folder. StartRecording has to set cStats.directory before CreateNewStatsFile so that the file
 * lands where Rows looks for it. With automation on, the game runs at time scale 15 until the coin
 * limit or level 999 stops it.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StatsTests : GameTest
{
    string[] Rows()
    {
        string file = Directory.GetFiles(save, "cpstats-*.csv")[0];
        // The file is opened with FileShare.ReadWrite so it can be read while the recorder may
        // still hold it open; the trailing newline is trimmed so that Split leaves no empty last
        // row.
        using (var reader = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
        {
            return reader.ReadToEnd().TrimEnd('\n').Split('\n');
        }
    }

    void StartRecording()
    {
        Boot();
        cStats.directory = save + "/";
        cStats.CreateNewStatsFile();
        cStats.isAutomationOn = true;
    }

    [Fact]
    public void AnAutomatedRunWritesOneRowPerCallUntilTheCoinLimit()
    {
        StartRecording();
        Assert.Equal(15f, Time.timeScale);
        cBanker.CollectCoin(0.5f);
        cBanker.CollectSideKarma();
        cBanker.CollectBonusCoin(0.5f);
        cBanker.CollectPrize(2, 1, 0.5f);
        cStats.WriteStatsLine();

        string[] rows = Rows();
        Assert.Equal(2, rows.Length);
        Assert.StartsWith("Hours(TS:15), Level, CoinsDropped, CoinsBanked", rows[0]);
        string[] row = rows[1].Split(',');
        Assert.Equal(rows[0].Split(',').Length, row.Length);
        // Level is 1 and CoinsDropped is 0 because nothing was tapped; CoinsBanked and the two
        // columns after it count one each.
        Assert.Equal(new[] { "1", "0", "1", "1", "1" }, row[1..6]);
        Assert.Equal("1", row[9 + 3 + 1]); // P2b

        // Reaching the coin limit writes one last row, then sets the time scale back to 1 and
        // switches automation off.
        cStats.CoinsLimitReached();
        Assert.Equal(3, Rows().Length);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(cStats.isAutomationOn);
    }

    [Fact]
    public void LevelNineHundredNinetyNineClosesTheFile()
    {
        StartRecording();
        cMasterPrefs.Instance.Level = 999;
        // At level 999 the first write closes the file, so the second adds nothing and only the
        // header and one row remain.
        cStats.WriteStatsLine();
        cStats.WriteStatsLine();

        Assert.Equal(2, Rows().Length);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(cStats.isAutomationOn);
    }
}
