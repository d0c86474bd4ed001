using UnityEngine;

/// <summary>
/// One shared T per level: Instance finds the level's T, or makes a GameObject holding one.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
	public static T Instance {
		get {
			T instance = FindObjectOfType<T> ();
			if (instance == null) {
				instance = new GameObject (typeof(T).Name).AddComponent<T> ();
			}
			return instance;
		}
	}
}
