/*
 * Cycles the object's colour each frame, each channel a sine wave with its own frequency and
 * offset, and destroys the whole object on DestroyEnemy.
 */
using UnityEngine;

public class EnemyBase : MonoBehaviour
{
	public Vector3 colorCycleFreq = Vector3.one;
	public Vector3 colorCycleOffset;
	public Color vectorColor = Color.white;
	
	void Update()
	{
		vectorColor = new Color(Cycle(colorCycleFreq.x, colorCycleOffset.x), Cycle(colorCycleFreq.y, colorCycleOffset.y), Cycle(colorCycleFreq.z, colorCycleOffset.z), 1.0f);
		if (null != renderer)
		{
			renderer.material.color = vectorColor;
		}
	}
	
	private static float Cycle(float freq, float offset)
	{
		// Always between 0 and 1; at time 0 with offset 0 it gives 0.5.
		return 0.5f + 0.5f * Mathf.Sin(Time.time * freq + offset);
	}
	
	public void DestroyEnemy()
	{
		Destroy(gameObject);
	}
}
