/*
 * Starts the assigned music source playing whenever bgstart is called.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

	public AudioSource music;

	public void bgstart () {
		music.Play ();
	}
}
