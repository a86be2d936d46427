/// <summary>
/// The device's local notifications. The game keeps none pending while it runs.
/// </summary>
public static class cNotifications
{
	public static void ProcessNotifications()
	{
	}
}
