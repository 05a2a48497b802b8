/*
 * Returns the scene's SpawnWarpDirector, creating an object that holds one if none exists.
 */
using UnityEngine;

public class SpawnWarpDirector : MonoBehaviour
{
	public static SpawnWarpDirector Get()
	{
		SpawnWarpDirector dir = (SpawnWarpDirector)FindObjectOfType(typeof(SpawnWarpDirector));
		return (null != dir) ? dir : new GameObject("SpawnWarpDirector").AddComponent<SpawnWarpDirector>();
	}
}
