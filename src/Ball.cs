using UnityEngine;

public class Ball : MonoBehaviour
{
	public float strength = 1.0f;
	
	void Start()
	{
		BallManager.Get().UpdateBallArray();
	}
	
	public void SetStrength(float value)
	{
		strength = value;
	}
	
	/// <summary>
	/// A booster pushes the ball by its impulse and further along the way it is going, and counts a
	/// loop.
	/// </summary>
	public void OnSpeedBoost(BallBoosterTrigger trigger)
	{
		rigidbody.velocity = rigidbody.velocity + trigger.boostImpulse + rigidbody.velocity.normalized * trigger.forwardBoostImpulse;
		SFXDirector.Play(trigger.sndEject, transform.position * 0.02f, 1.0f);
		trigger.ballBoosterManager.OnLoop();
	}
}
