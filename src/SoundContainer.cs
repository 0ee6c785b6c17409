using UnityEngine;

/// <summary>
/// Holds the game's sound clips; each Play… plays its clip once on the AudioSource beside it.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class SoundContainer : MonoBehaviour {

	public AudioClip fallSound;
	public AudioClip drinkSound;
	public AudioClip throwChalkSound;
	public AudioClip teacherHitSound;
	public AudioClip pickObjectSound;

	public void PlayTeacherHitSound(){
		GetComponent<AudioSource> ().PlayOneShot (teacherHitSound);
	}

	public void PlayThrowChalkSound(){
		GetComponent<AudioSource> ().PlayOneShot (throwChalkSound);
	}

	public void PlayPickObjectSound(){
		GetComponent<AudioSource> ().PlayOneShot (pickObjectSound);
	}
}
