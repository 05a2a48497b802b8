using UnityEngine;

public class Flipper : MonoBehaviour
{
	public float restAngle;
	public float pressedAngle = 45.0f;
	
	private bool isPressed;
	
	/// <summary>
	/// Returns true only when the flipper starts from rest.
	/// </summary>
	public bool GoToPressedRotation()
	{
		bool fromRest = !isPressed;
		isPressed = true;
		transform.localEulerAngles = new Vector3(0.0f, 0.0f, pressedAngle);
		return fromRest;
	}
	
	public void GoToRestRotation()
	{
		isPressed = false;
		transform.localEulerAngles = new Vector3(0.0f, 0.0f, restAngle);
	}
}
