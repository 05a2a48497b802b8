/*
 * Places the main camera at a resting pose chosen from the stored first-person and tilt settings
 * and adds a short random shake on top. Poses set through this class are held in camPosition and
 * camRotation and combined with the shake offset in UpdateCamera, so the shake never changes the
 * stored pose.
 */
using UnityEngine;

public class CameraDirector : MonoBehaviour
{
	public GameObject playerObject;
    public BallManager ballManager;
	
	public bool isFirstPersonPlayEnabled;
	
	private Vector3 defaultPosition;
	public Quaternion defaultRotation;
	
	private Vector3 camPosition;
	private Quaternion camRotation;
	private float cameraTiltAngle;

	private float shakeTimer = 0.0f;
	private Vector3 shakeOffset;

	private void UpdateCamera()
	{
		Camera.main.transform.position = camPosition + shakeOffset;
		Camera.main.transform.rotation = camRotation;
	}

	/// <summary>
	/// First-person with several balls moves 10% of the way from the current camera position back
	/// toward the default; with one ball it sits 25 units below and 90 behind that ball; with none
	/// it stays put. Otherwise the tilt value blends from the default down by up to 90 units, so
	/// 0.5 lowers it by 45.
	/// </summary>
	public Vector3 GetCameraRestingPosition()
	{
		if (isFirstPersonPlayEnabled)
		{
	        int ballCount = ballManager.BallCount;
	        if (ballCount > 1)
			{
				return Vector3.Lerp (defaultPosition, Camera.main.transform.position, 0.9f);
			}
	        else if (ballCount > 0)
	        {
        		return ballManager.BallsInPlay[0].transform.position + new Vector3(0, -25.0f, -90.0f);
	        }
	        else
	        {
    	    	return Camera.main.transform.position;
	        }
		}
		else
		{
			return Vector3.Lerp (defaultPosition, defaultPosition + new Vector3(0, -90.0f, 0.0f), cameraTiltAngle);
		}
	}

	/// <summary>
	/// Tilted views blend toward the same rotation that first-person play uses with a single ball.
	/// </summary>
	public Quaternion GetCameraRestingRotation()
	{
		if (isFirstPersonPlayEnabled)
		{
	        if (ballManager.BallCount > 1)
	        {
	        	return defaultRotation;
	        }
	        else
	        {
				return new Quaternion(-0.2f, 0.0f, 0.0f, 1.0f);
			}
		}
		else
		{
			return Quaternion.Lerp (defaultRotation, new Quaternion(-0.2f, 0.0f, 0.0f, 1.0f), cameraTiltAngle);
		}
	}

	public void SetCameraPosition(Vector3 value)
	{
		camPosition = value;
		UpdateCamera();
	}
	
	public void SetCameraRotation(Quaternion value)
	{
		camRotation = value;
		UpdateCamera();
	}
	
	public void GoToRestingPosition()
	{
		camPosition = GetCameraRestingPosition();
		camRotation = GetCameraRestingRotation();
		UpdateCamera();
	}

	public void Shake()
	{
		shakeTimer = 0.25f;
	}
	
	public void OnAchievementsUpdated()
	{
		isFirstPersonPlayEnabled = AchievementDirector.IsFirstPersonPlayEnabled(); 
		cameraTiltAngle = AchievementDirector.GetCameraTiltAngle();
		GoToRestingPosition();
	}

	// Use this for initialization
	void Start ()
	{
		// The scene's starting camera pose becomes the default that resting poses are measured
		// from, before the stored settings are applied.
		defaultPosition = camPosition = Camera.main.transform.position;
		defaultRotation = camRotation = Camera.main.transform.rotation;
		OnAchievementsUpdated();
	}
	
	void LateUpdate ()
	{
		float shakeDecayRate = 0.6f;
		float shakeStrength = 25.0f;
		
		if (Application.platform == RuntimePlatform.IPhonePlayer ||
		    Application.platform == RuntimePlatform.Android)
		{
			shakeDecayRate = 0.4f;
			shakeStrength = 40.0f;
		}

		// A Shake lasts 0.25 / 0.6, about 0.42 s, on desktop and 0.625 s on mobile; the camera is
		// rewritten only while shaking, and the last pass clears the offset.
		if (shakeTimer > 0.0f)
		{
			shakeTimer -= Time.deltaTime * shakeDecayRate;
			if (shakeTimer <= 0.0f)
			{
				shakeOffset = Vector3.zero;
			}
			else
			{
				// Each axis offset lies between 0 and shakeTimer × shakeStrength, so at most 6.25
				// units on desktop.
				shakeOffset = new Vector3(Random.value * shakeTimer * shakeStrength, Random.value * shakeTimer * shakeStrength, Random.value * shakeTimer * shakeStrength);
			}
			
			UpdateCamera();
		}
	}
}
