/// <summary>
/// The numbers are the table ids stored in cMasterPrefs.Instance.TableId.
/// </summary>
public enum TableType
{
	OCEAN = 0,
	JUNGLE = 1
}
