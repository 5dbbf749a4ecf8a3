/*
 * Keeps one music object: a later copy destroys itself in Start, and Update keeps it across loads
 * only while scene 0 or 1 is loaded.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {

	public static MusicManager instance;

	void Start () 
	{
		if (!instance) 
		{
			instance = this;
		}
		else 
		{
			Destroy (gameObject);
		}
	}

	void Update () 
	{
		if (Application.loadedLevel == 0 || Application.loadedLevel == 1)
			DontDestroyOnLoad (transform.gameObject);
		else
			Destroy (transform.gameObject);
	}
}
