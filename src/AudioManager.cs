/*
 * Awake stores the static instance and adds an AudioSource, which must exist before either method
 * plays its assigned clip as a one-shot.
 */
using UnityEngine;

public class AudioManager:MonoBehaviour
{
	public static AudioManager instance;
	public AudioClip claimButtonSFX;
	public AudioClip unlockCarSFX;
	private AudioSource source;

	void Awake ()
	{
		instance = this;
		source = gameObject.AddComponent<AudioSource>();
	}

	public void PlayClaimButtonSFX(){
		source.PlayOneShot(claimButtonSFX);
	}

	public void PlayUnlockCar(){
		source.PlayOneShot(unlockCarSFX);
	}
}
