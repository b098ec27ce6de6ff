/*
 * Exposes one shared ExampleManager, found in the scene or created on first access.
 */
using UnityEngine;

public class ExampleManager : MonoBehaviour
{
	private static ExampleManager _sharedManager;

	public static ExampleManager sharedManager
	{
		get 
		{
			return MonoBehaviourUtility.GetManager<ExampleManager>(ref _sharedManager);
		}
	}
}
