/*
 * Plays the button-click source when a ButtonClick message arrives.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

	public AudioSource photoAudioSource;
	public AudioSource buttonClickAudioSource;

	void ButtonClick(){
		buttonClickAudioSource.Play ();
	}
}
