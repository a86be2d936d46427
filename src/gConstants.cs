/// <summary>
/// Build and server settings. The URLs are fields, not constants, because a fallback URL from the
/// settings server replaces them at run time.
/// </summary>
public static class gConstants
{
	public enum ErrorCodes
	{
		None,
		InAppNullExceptionError
	}

	public static int BUILD_ENVIRONMENT_ID = (int)BuildEnvironment.Live;

	public static string BASE_URL = "https://api-host.example";
	public static string SERVER_URL_USER = BASE_URL + "/us/";
	public static string SERVER_URL_IAP = BASE_URL + "/iap/ins_iap";
	public static string SERVER_URL_IAP_SUBMISSION = BASE_URL + "/iap/credit_transaction";
	public static string SEND_DEVICE_TOKEN_URL = BASE_URL + "/notificationsetting/save_device_token";
}
