/*
 * Sets renderer visibility and collider enabling on a transform and every descendant, depth first.
 * A null transform does nothing, and missing components are skipped.
 */
using UnityEngine;

public static class MeshDirector
{
	public static void ShowMeshRecurse(Transform t, bool showRenderers, bool enableColliders)
	{
		if (null == t)
		{
			return;
		}
		
		if (null != t.renderer)
		{
			t.renderer.enabled = showRenderers;
		}
		
		if (null != t.collider)
		{
			t.collider.enabled = enableColliders;
		}
		
		foreach (Transform c in t)
		{
			ShowMeshRecurse(c, showRenderers, enableColliders);
		}
	}
}
