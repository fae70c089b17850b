/*
 * Keeps its GameObject across scene loads and calls Messenger.Cleanup each time it is disabled,
 * including when quitting destroys it.
 */
using UnityEngine;

public sealed class MessengerHelper : MonoBehaviour
{
	void Awake ()
	{
		DontDestroyOnLoad (gameObject);
	}
	
	public void OnDisable ()
	{
		Messenger.Cleanup ();
	}

	public void OnApplicationQuit ()
	{
		Destroy (gameObject);
	}
}
