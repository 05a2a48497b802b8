/*
 * Every sound goes through one shared object with a single audio source, which Get finds or
 * creates. PlayWithPitch moves that object to the sound's position, scales the volume by the
 * configured SFX volume and plays, so a new sound cuts off the one before it.
 */
using UnityEngine;

public class SFXDirector : MonoBehaviour
{
	public static SFXDirector Get()
	{
		SFXDirector dir = (SFXDirector)FindObjectOfType(typeof(SFXDirector));
		return (null != dir) ? dir : new GameObject("SFXDirector").AddComponent<SFXDirector>();
	}
	
	void Awake()
	{
		gameObject.AddComponent<AudioSource>();
	}
	
	public static void Play(AudioClip clip, Vector3 at, float volume)
	{
		PlayWithPitch(clip, at, volume, 1.0f);
	}
	
	public static void PlayWithRandomPitch(AudioClip clip, Vector3 at, float volume)
	{
		// Random.value from 0 to 1 gives a pitch from 0.9 to 1.1.
		PlayWithPitch(clip, at, volume, 0.9f + 0.2f * Random.value);
	}
	
	public static void PlayWithPitch(AudioClip clip, Vector3 at, float volume, float pitch)
	{
		SFXDirector dir = Get();
		AudioSource source = dir.GetComponent<AudioSource>();
		dir.transform.position = at;
		source.clip = clip;
		source.volume = volume * ConfigurationDirector.GetSFXVolume();
		source.pitch = pitch;
		source.Play();
	}
}
