/*
 * Empty component with no members defined in it.
 */
using UnityEngine;

public class IABAndroidManager : MonoBehaviour {
}
