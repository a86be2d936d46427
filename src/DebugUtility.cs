namespace DebugUtility
{
	/// <summary>
	/// The project's logging wrapper over the engine's log.
	/// </summary>
	public static class Debug
	{
		public static void Log(object message)
		{
			UnityEngine.Debug.Log(message);
		}
	}
}
