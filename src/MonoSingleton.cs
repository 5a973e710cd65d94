using UnityEngine;

/// <summary>
/// The scene's instance registers when it wakes; without one, one is made on a new GameObject.
/// </summary>
public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
	private static T m_instance;

	public static T Instance
	{
		get
		{
			if (m_instance == null)
			{
				new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return m_instance;
		}
	}

	protected virtual void Awake()
	{
		m_instance = (T)this;
	}
}
