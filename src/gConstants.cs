/// <summary>
/// Build and server settings. The URLs are fields, not constants, because a fallback URL from the
/// settings server replaces them at run time; choosing the build environment sets them to that
/// environment's server.
/// </summary>
public static class gConstants
{
	public enum ErrorCodes
	{
		None,
		InAppNullExceptionError
	}

	const string LIVE_URL = "https://api-host.example";
	const string STAGING_URL = "https://staging-api-host.example";

	static int buildEnvironmentId = (int)BuildEnvironment.Live;

	public static int BUILD_ENVIRONMENT_ID
	{
		get { return buildEnvironmentId; }
		set
		{
			buildEnvironmentId = value;
			SetBaseUrl(value == (int)BuildEnvironment.Staging ? STAGING_URL : LIVE_URL);
		}
	}

	public static string BASE_URL;
	public static string SERVER_URL_USER;
	public static string SERVER_URL_IAP;
	public static string SERVER_URL_IAP_SUBMISSION;
	public static string SEND_DEVICE_TOKEN_URL;

	static gConstants()
	{
		SetBaseUrl(LIVE_URL);
	}

	static void SetBaseUrl(string url)
	{
		BASE_URL = url;
		SERVER_URL_USER = url + "/us/";
		SERVER_URL_IAP = url + "/iap/ins_iap";
		SERVER_URL_IAP_SUBMISSION = url + "/iap/credit_transaction";
		SEND_DEVICE_TOKEN_URL = url + "/notificationsetting/save_device_token";
	}
}
