/*
 * Sends OnSpeedBoost to any Ball-tagged collider that enters this trigger, passing this component
 * so the receiver can read its public boost fields.
 */
using UnityEngine;

public class BallBoosterTrigger : MonoBehaviour {
	
	public BallBoosterManager ballBoosterManager;
	public Vector3 boostImpulse;
	public float forwardBoostImpulse;
	public GameObject rampTrailPrefab;
	public AudioClip sndEject;
	public bool alwaysBoost;
	
	void OnTriggerEnter(Collider other)
	{
		if("Ball" == other.gameObject.tag) {
			other.gameObject.SendMessage("OnSpeedBoost", this);
		}
	}
}
