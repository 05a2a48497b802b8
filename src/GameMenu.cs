/*
 * A component holding one public flag, isMainMenuVisible, and no behaviour.
 */
using UnityEngine;

public class GameMenu : MonoBehaviour
{
	public bool isMainMenuVisible;
}
