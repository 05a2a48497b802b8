/// <summary>
/// The edition is fixed when the game is built: building with the LITE symbol gives the Lite edition.
/// </summary>
public static class FeatureDirector
{
	public static FeatureVersionType Version
	{
		get
		{
#if LITE
			return FeatureVersionType.LITE;
#else
			return FeatureVersionType.FULL;
#endif
		}
	}
}
