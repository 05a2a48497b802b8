/// <summary>
/// Stand-in: this build has no store, so the in-app unlock is never bought.
/// </summary>
public static class FeatureUnlockDirector
{
	public static bool AllFeaturesUnlocked()
	{
		return false;
	}
}
