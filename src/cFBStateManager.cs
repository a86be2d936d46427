/// <summary>
/// The Facebook login state; Facebook sign-in is not part of this build.
/// </summary>
public static class cFBStateManager
{
	public static void Initialize()
	{
	}
}
