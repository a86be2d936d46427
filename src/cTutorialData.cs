using System;

/// <summary>
/// Completed tutorial steps, saved in EncPlayerPrefs as "TutorialStep_{step number}" = 1.
/// </summary>
public static class cTutorialData
{
	/// <summary>
	/// True while the step is not completed yet.
	/// </summary>
	public static bool IsTutorialStepInComplete(TutorialSteps s)
	{
		return EncPlayerPrefs.GetInt(Key(s), 0) != 1;
	}

	public static void MarkTutorialStepComplete(TutorialSteps s)
	{
		EncPlayerPrefs.SetInt(Key(s), 1);
	}

	/// <summary>
	/// A step is shown when it is incomplete and every earlier step is complete.
	/// </summary>
	public static bool ShouldShowTutorial(TutorialSteps s)
	{
		if (!IsTutorialStepInComplete(s)) return false;
		foreach (TutorialSteps step in Enum.GetValues(typeof(TutorialSteps)))
		{
			if (step < s && IsTutorialStepInComplete(step)) return false;
		}
		return true;
	}

	private static string Key(TutorialSteps s)
	{
		return "TutorialStep_" + (int)s;
	}
}
