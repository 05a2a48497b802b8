using UnityEngine;

/// <summary>
/// A bar whose width and colour show Value between Minimum and Maximum.
/// </summary>
public class ProgressBar : MonoBehaviour
{
	public float Value;
	public float Minimum;
	public float Maximum = 100.0f;
	public Color MinColor = Color.black;
	public Color MaxColor = Color.white;
	
	public void PerformStep()
	{
		Value = Mathf.Min(Value + 1.0f, Maximum);
	}
	
	void Update()
	{
		float t = (Value - Minimum) / (Maximum - Minimum);
		transform.localScale = new Vector3(t, transform.localScale.y, transform.localScale.z);
		renderer.material.color = Color.Lerp(MinColor, MaxColor, t);
	}
}
