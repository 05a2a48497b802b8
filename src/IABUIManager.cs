/*
 * Empty component with nothing declared inside it.
 */
using UnityEngine;

public class IABUIManager : MonoBehaviour {
}
