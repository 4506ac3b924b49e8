/*
 * Awake publishes the object as the static instance; ChangeBGMusic plays clips[index] on its own
 * AudioSource, looping or not.
 */
using UnityEngine;

public class BGSoundManager : MonoBehaviour
{
	public static BGSoundManager instance;
	public AudioClip[] clips;

	void Awake ()
	{
		instance = this;
	}

	public void ChangeBGMusic (int index, bool loop)
	{
		AudioSource source = GetComponent<AudioSource> ();
		source.clip = clips [index];
		source.loop = loop;
		source.Play ();
	}
}
