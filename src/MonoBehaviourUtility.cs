/*
 * Lazily resolves a singleton: it reuses the cached reference, else finds one in the scene, else
 * creates a GameObject named after the type.
 */
using UnityEngine;

public static class MonoBehaviourUtility
{
	public static T GetManager<T>(ref T manager) where T : MonoBehaviour
	{
		if (manager == null) 
		{
			manager = Object.FindObjectOfType(typeof(T)) as T;
			
			if (manager == null)
			{
				GameObject instance = new GameObject(typeof(T).ToString());
				manager = instance.AddComponent(typeof(T)) as T;
			}
		}
		
		return manager;
	}
}
