/*
 * Empty component; BallGuard holds one in its ballGuardCatch field.
 */
using UnityEngine;

public class BallGuardCatch : MonoBehaviour {
	
}
