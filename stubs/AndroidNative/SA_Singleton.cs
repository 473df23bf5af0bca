// Stand-in for the Android Native plug-in's singleton base: the instance lives on an object of its
// own that survives scene loads, made the first time it is asked for.
using UnityEngine;

public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour, new()
{
	public static T Instance
	{
		get
		{
			T instance = FindObjectOfType<T>();
			if (instance == null)
			{
				GameObject go = new GameObject(typeof(T).Name);
				DontDestroyOnLoad(go);
				instance = go.AddComponent<T>();
			}
			return instance;
		}
	}
}
