/*
 * Get finds or creates the director. ShowPoints makes a coloured text object and records how much
 * alpha it loses per second. Update raises and fades every recorded text and destroys each once it
 * is fully transparent.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Earned points rise from where they were scored and fade out over the time given.
/// </summary>
public class EarnedPointsTextDirector : MonoBehaviour
{
	public float riseSpeed = 20.0f;
	
	private Dictionary<Transform, float> fadeRates = new Dictionary<Transform, float>();
	
	public static EarnedPointsTextDirector Get()
	{
		EarnedPointsTextDirector dir = (EarnedPointsTextDirector)FindObjectOfType(typeof(EarnedPointsTextDirector));
		return (null != dir) ? dir : new GameObject("EarnedPointsTextDirector").AddComponent<EarnedPointsTextDirector>();
	}
	
	public void ShowPoints(string text, Vector3 at, Color color, float totalTime)
	{
		GameObject go = new GameObject("EarnedPointsText");
		go.transform.position = at;
		go.AddComponent<TextMesh>().text = text;
		go.AddComponent<MeshRenderer>().material.color = color;
		// Alpha falls at 1 / totalTime per second, so totalTime 2 fades an opaque colour out after
		// 2 seconds.
		fadeRates[go.transform] = 1.0f / totalTime;
	}
	
	void Update()
	{
		// The keys are copied so finished texts can be removed during the loop.
		foreach (Transform t in new List<Transform>(fadeRates.Keys))
		{
			Color c = t.renderer.material.color;
			c.a -= Time.deltaTime * fadeRates[t];
			t.renderer.material.color = c;
			t.position = t.position + Vector3.up * (riseSpeed * Time.deltaTime);
			if (c.a <= 0.0f)
			{
				fadeRates.Remove(t);
				Destroy(t.gameObject);
			}
		}
	}
}
