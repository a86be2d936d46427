using UnityEngine;

/// <summary>
/// The one component of type T, made on its own object that survives scene loads the first time
/// it is asked for.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject holder = new GameObject(typeof(T).Name);
				DontDestroyOnLoad(holder);
				instance = holder.AddComponent<T>();
			}
			return instance;
		}
	}
}
