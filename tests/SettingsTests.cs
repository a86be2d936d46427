/*
 * Tests how downloaded settings set the server URLs and the weekend-sale flag, and what is kept
 * when the download fails. Each test writes its settings files into its own folder and passes it
 * to Host.Start. Where needed, an earlier session's values are written into the save first.
 * Downloads are awaited with FramesUntil. Failures come from stopping the settings host, marking
 * the network unreachable, or redirecting the request to a socket that never answers.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class SettingsTests : GameTest
{
    const string Saved = "http://saved.example/api";

    // A settings folder of the test's own, served by the settings-host stand-in; null = no such file.
    string Folder(string common, string sale)
    {
        // Files go under save + "-host": settings_common.txt and CP_/settings_Google.txt. A null
        // argument leaves that file out, but the CP_ folder is always created.
        string dir = save + "-host";
        Directory.CreateDirectory(Path.Combine(dir, "CP_"));
        if (common != null) File.WriteAllText(Path.Combine(dir, "settings_common.txt"), common);
        if (sale != null) File.WriteAllText(Path.Combine(dir, "CP_", "settings_Google.txt"), sale);
        return dir;
    }

    // What an earlier session left in the save.
    void SavedFromAnEarlierSession()
    {
        // persistentDataPath is pointed at the save first, so WriteToDisk stores the fallback URL
        // and the sale check of 1 where the next launch, after NewProcess, reads them.
        Application.persistentDataPath = save;
        cMasterPrefs.Instance.FallBackUrl = Saved;
        cMasterPrefs.Instance.SaleServerCheck = 1;
        EncPlayerPrefs.WriteToDisk();
        NewProcess();
    }

    [Fact]
    public void DownloadedSettingsSetTheServerUrlsAndTheWeekendSale()
    {
        const string url = "http://127.0.0.1:8123/api";
        // The expected URLs are url_fallback with fixed paths appended, such as /us/ and
        // /iap/ins_iap.
        Host.Start(false, save, Folder("{\"url_fallback\": \"" + url + "\"}", "{\"general_settings\": {\"is_weekend_sale\": 1}}"));

        Assert.True(FramesUntil(() => gConstants.BASE_URL == url && cSaleSettings.isWeekendSale == 1));
        Assert.Equal(url + "/us/", gConstants.SERVER_URL_USER);
        Assert.Equal(url + "/iap/ins_iap", gConstants.SERVER_URL_IAP);
        Assert.Equal(url + "/iap/credit_transaction", gConstants.SERVER_URL_IAP_SUBMISSION);
        Assert.Equal(url + "/notificationsetting/save_device_token", gConstants.SEND_DEVICE_TOKEN_URL);
        Assert.Equal(url, cMasterPrefs.Instance.FallBackUrl);
        Assert.Equal(1, cMasterPrefs.Instance.SaleServerCheck);
    }

    [Fact]
    public void WithTheHostDownOrNoNetworkTheSavedValuesAreUsed()
    {
        SavedFromAnEarlierSession();
        string folder = Folder("{\"url_fallback\": \"http://other.example/api\"}", "{\"general_settings\": {\"is_weekend_sale\": 0}}");
        Host.Start(false, save, folder);
        // The host is stopped right after launch, so BASE_URL comes from the saved fallback
        // (logged as Loaded From Prefs) and the saved sale check keeps the weekend sale at 1.
        SettingsHost.Stop();

        Assert.True(FramesUntil(() => gConstants.BASE_URL == Saved && Logged("Loaded From Prefs")));
        Assert.Equal(Saved + "/iap/credit_transaction", gConstants.SERVER_URL_IAP_SUBMISSION);
        Assert.Equal(1, cSaleSettings.isWeekendSale);

        NewProcess();
        // BASE_URL is read before the launch, to show that an unreachable network leaves it as it
        // was.
        string start = gConstants.BASE_URL;
        Application.internetReachability = NetworkReachability.NotReachable;
        Host.Start(false, save, folder);

        // FramesUntil gives false here because no successful download is logged within 300 frames.
        Assert.False(FramesUntil(() => Logged("SettingsDownloadSuccess"), 300));
        Assert.Equal(start, gConstants.BASE_URL);
        Assert.Equal(1, cSaleSettings.isWeekendSale);
    }

    [Fact]
    public void ADownloadThatTimesOutFallsBackToTheSavedValues()
    {
        SavedFromAnEarlierSession();
        // A settings host that takes the request and never answers.
        TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
        silent.Start();
        Host.Start(false, save);
        // The redirect is set after Host.Start and before any frame runs, sending the settings
        // request to the silent listener.
        Environment.SetEnvironmentVariable("WWW_REDIRECT", "https://settings-host.example=http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port);
        // 20010 frames give the settings call time to reach its timeout, which the log must show.
        EngineHost.Frames(20010);
        silent.Stop();

        Assert.True(Logged("Sale settings call timed out"));
        Assert.Equal(Saved, gConstants.BASE_URL);
        Assert.Equal(1, cSaleSettings.isWeekendSale);
    }

    [Fact]
    public void AResponseWithoutTheKeysKeepsTheCurrentValues()
    {
        SavedFromAnEarlierSession();
        string start = gConstants.BASE_URL;
        // Both files parse but have no url_fallback and no is_weekend_sale.
        Host.Start(false, save, Folder("{\"other\": \"x\"}", "{\"general_settings\": {\"other\": 0}}"));

        Assert.True(FramesUntil(() => Logged("SettingsDownloadSuccess")));
        // The condition is never true, so this just runs 100 more frames after the success,
        // letting any late change show up in the checks below.
        FramesUntil(() => false, 100);
        Assert.Equal(start, gConstants.BASE_URL);
        Assert.Equal(Saved, cMasterPrefs.Instance.FallBackUrl);
        Assert.Equal(1, cSaleSettings.isWeekendSale);
        Assert.Equal(1, cMasterPrefs.Instance.SaleServerCheck);
    }
}
