using UnityEngine;

public abstract class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance;

	public static T Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(T)) as T;
			}
			return _instance;
		}
	}

	public static bool DoesInstanceExist()
	{
		return Instance != null;
	}

	protected virtual void Awake()
	{
		if (_instance != null && _instance != this)
		{
			Debug.LogWarning(typeof(T).Name + ": a second instance on '" + name + "' is destroyed, '" + _instance.name + "' stays.");
			Destroy(gameObject);
			return;
		}
		_instance = this as T;
	}

	protected virtual void OnDestroy()
	{
		if (_instance == this)
		{
			_instance = null;
		}
	}
}
