/// <summary>
/// The coin shield power (karma type 1).
/// </summary>
public static class cTableShields
{
	public static void LaunchShields()
	{
		cTable.LaunchPower(1);
	}
}
