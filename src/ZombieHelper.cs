/// <summary>
/// The zombies that clear a crowded table; busy while they run.
/// </summary>
public static class ZombieHelper
{
	public static bool busy = false;
}
