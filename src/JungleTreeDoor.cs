/// <summary>
/// The jungle table's tree door, opened for the monkey drum.
/// </summary>
public static class JungleTreeDoor
{
	public static bool isOpen = false;

	public static void OpenDoor()
	{
		isOpen = true;
	}
}
