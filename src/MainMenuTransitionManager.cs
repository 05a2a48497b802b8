/*
 * Two parallel lists hold the sphere and tree of each menu entered; Start pushes the main menu,
 * and GoBack never pops it. NavigateTo hides the current tree before pushing, and GoBack hides it
 * before popping. Either way FlyToTop snapshots the camera's pose, and Update then eases the
 * camera from that pose to a point cameraDistance behind the top sphere over transitionTime
 * seconds. The new top tree is shown and the arrival messages are sent only when the flight ends,
 * so a menu stays hidden while the camera moves.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the path of menus entered, the main menu being depth 1, and flies the camera to face the
/// sphere of the newest one.
/// </summary>
public class MainMenuTransitionManager : MonoBehaviour
{
	public Transform mainMenuSphere;
	public MenuTree mainMenuTree;
	public float cameraDistance = 30.0f;
	public float transitionTime = 1.0f;
	
	/// <summary>
	/// Kept in step with treeStack: index i of both is the menu at depth i + 1. A tree may be null,
	/// and ShowTopTree and Update allow for that.
	/// </summary>
	private List<Transform> sphereStack = new List<Transform>();
	private List<MenuTree> treeStack = new List<MenuTree>();
	/// <summary>
	/// Set to 1 when a flight starts and falls to 0 on arrival; any value above 0 means the camera
	/// is moving.
	/// </summary>
	private float progressRemaining;
	private Vector3 cameraPos0;
	private Quaternion cameraRot0;
	
	void Start()
	{
		Push(mainMenuSphere, mainMenuTree);
	}
	
	public bool IsMovingCamera()
	{
		return progressRemaining > 0.0f;
	}
	
	public float GetCameraProgressRemaining()
	{
		return progressRemaining;
	}
	
	public int GetMenuDepth()
	{
		return sphereStack.Count;
	}
	
	public void NavigateTo(Transform sphere, MenuTree tree, MainMenuItem item)
	{
		ShowTopTree(false);
		Push(sphere, tree);
	}
	
	public void GoBack()
	{
		// Depth 1 is the main menu, so it is never popped.
		if (GetMenuDepth() > 1)
		{
			ShowTopTree(false);
			sphereStack.RemoveAt(sphereStack.Count - 1);
			treeStack.RemoveAt(treeStack.Count - 1);
			FlyToTop();
		}
	}
	
	private void Push(Transform sphere, MenuTree tree)
	{
		sphereStack.Add(sphere);
		treeStack.Add(tree);
		FlyToTop();
	}
	
	private void FlyToTop()
	{
		// The flight starts from wherever the camera is, so a flight begun part-way through
		// another continues from there.
		cameraPos0 = Camera.main.transform.position;
		cameraRot0 = Camera.main.transform.rotation;
		progressRemaining = 1.0f;
	}
	
	private void ShowTopTree(bool visible)
	{
		MenuTree tree = treeStack[treeStack.Count - 1];
		if (null != tree)
		{
			tree.Show(visible);
		}
	}
	
	/// <summary>
	/// On arrival the menu's items and GUI are shown and the object is told of it.
	/// </summary>
	void Update()
	{
		if (!IsMovingCamera())
		{
			return;
		}
		
		// With transitionTime 1 and a 0.02 s frame, progress falls by 0.02 a frame, so the flight
		// takes about 50 frames. With a transitionTime of 0 the division gives infinity and Max
		// lands on 0 in the first frame.
		progressRemaining = Mathf.Max(0.0f, progressRemaining - Time.deltaTime / transitionTime);
		Transform sphere = sphereStack[sphereStack.Count - 1];
		// Sine ease-out: t is 0 at the start, sin(pi/4), about 0.71, half-way through, and 1 on
		// arrival.
		float t = Mathf.Sin((1.0f - progressRemaining) * Mathf.PI * 0.5f);
		// The target is worked out again each frame from the sphere's current pose, cameraDistance
		// back along its forward axis.
		Camera.main.transform.position = Vector3.Lerp(cameraPos0, sphere.position - sphere.forward * cameraDistance, t);
		Camera.main.transform.rotation = Quaternion.Lerp(cameraRot0, sphere.rotation, t);
		
		// True only on the frame progress reaches 0, so these messages go out once per flight.
		if (!IsMovingCamera())
		{
			MenuTree tree = treeStack[treeStack.Count - 1];
			ShowTopTree(true);
			// A menu without a tree sends an empty name, which none of the GUIs here match, so
			// they all hide.
			SendMessage("OnShowGUI", (null != tree) ? tree.guiComponentName : "", SendMessageOptions.DontRequireReceiver);
			SendMessage("OnMenuTransitionCompleted", null, SendMessageOptions.DontRequireReceiver);
			if (1 == GetMenuDepth())
			{
				SendMessage("OnMainMenuTransitionFinished", null, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
