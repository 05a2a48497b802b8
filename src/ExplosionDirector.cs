/*
 * Create names each explosion object after its type, such as ExplosionBox, and registers it with
 * the director, which Get finds or creates. Each frame, Update fades and grows every registered
 * explosion and destroys it once its alpha reaches zero.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Each explosion is a placeholder object that grows and fades out over lifeTime seconds, then goes.
/// </summary>
public class ExplosionDirector : MonoBehaviour
{
	public float lifeTime = 0.5f;
	public float growSpeed = 20.0f;
	
	private List<Transform> explosions = new List<Transform>();
	
	public static ExplosionDirector Get()
	{
		ExplosionDirector dir = (ExplosionDirector)FindObjectOfType(typeof(ExplosionDirector));
		return (null != dir) ? dir : new GameObject("ExplosionDirector").AddComponent<ExplosionDirector>();
	}
	
	public static void Create(ExplosionType type, Vector3 at, Color color)
	{
		GameObject go = new GameObject("Explosion" + type);
		go.transform.position = at;
		go.AddComponent<MeshRenderer>().material.color = color;
		Get().explosions.Add(go.transform);
	}
	
	void Update()
	{
		// The list is copied so entries can be removed inside the loop.
		foreach (Transform t in explosions.ToArray())
		{
			Color c = t.renderer.material.color;
			// With lifeTime 0.5, alpha falls by 2 per second, so an opaque explosion lasts half a
			// second while growing 20 units a second on each axis.
			c.a -= Time.deltaTime / lifeTime;
			t.renderer.material.color = c;
			t.localScale = t.localScale + Vector3.one * (growSpeed * Time.deltaTime);
			if (c.a <= 0.0f)
			{
				explosions.Remove(t);
				Destroy(t.gameObject);
			}
		}
	}
}
