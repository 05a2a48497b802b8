/*
 * Get finds the scene's music object or creates one, and Awake gives it a looping audio source.
 * Its volume is reset from the configured music volume when the configuration changes.
 */
using UnityEngine;

public class MusicDirector : MonoBehaviour
{
	public static MusicDirector Get()
	{
		MusicDirector dir = (MusicDirector)FindObjectOfType(typeof(MusicDirector));
		return (null != dir) ? dir : new GameObject("MusicDirector").AddComponent<MusicDirector>();
	}
	
	void Awake()
	{
		gameObject.AddComponent<AudioSource>().loop = true;
	}
	
	public void OnConfigurationUpdated()
	{
		GetComponent<AudioSource>().volume = ConfigurationDirector.GetMusicVolume();
	}
}
