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

	static int buildEnvironmentId = (int)BuildEnvironment.Live;

	public static int BUILD_ENVIRONMENT_ID
	{
		get { return buildEnvironmentId; }
		set
		{
			buildEnvironmentId = value;
			SetBaseUrl(value == (int)BuildEnvironment.Staging ? "https://staging-api-host.example" : "https://api-host.example");
		}
	}

	public static string BASE_URL = "https://api-host.example";
	public static string SERVER_URL_USER = BASE_URL + "/us/";
	public static string SERVER_URL_IAP = BASE_URL + "/iap/ins_iap";
	public static string SERVER_URL_IAP_SUBMISSION = BASE_URL + "/iap/credit_transaction";
	public static string SEND_DEVICE_TOKEN_URL = BASE_URL + "/notificationsetting/save_device_token";

	static void SetBaseUrl(string url)
	{
		BASE_URL = url;
		SERVER_URL_USER = url + "/us/";
		SERVER_URL_IAP = url + "/iap/ins_iap";
		SERVER_URL_IAP_SUBMISSION = url + "/iap/credit_transaction";
		SEND_DEVICE_TOKEN_URL = url + "/notificationsetting/save_device_token";
	}
}
