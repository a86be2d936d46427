/// <summary>
/// The coin cannon power (karma type 4).
/// </summary>
public static class cTableCannon
{
	public static void Launch()
	{
		cTable.LaunchPower(4);
	}
}
