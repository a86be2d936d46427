/// <summary>
/// The karma fill and the chosen karma power of each table, by TableId.
/// </summary>
public static class cTableCurrentKarmas
{
	static float[] karmaFills = new float[2];
	static int[] karmaTypes = new int[2];

	public static float GetKarmaFillForCurrentTable()
	{
		return karmaFills[cMasterPrefs.Instance.TableId];
	}

	public static void SetKarmaFillForCurrentTable(float fill)
	{
		karmaFills[cMasterPrefs.Instance.TableId] = fill;
	}

	public static int GetKarmaTypeForCurrentTable()
	{
		return karmaTypes[cMasterPrefs.Instance.TableId];
	}

	public static void SetKarmaTypeForCurrentTable(int karmaType)
	{
		karmaTypes[cMasterPrefs.Instance.TableId] = karmaType;
	}
}
