/// <summary>
/// A two-valued enum naming the editions that FeatureDirector.Version returns.
/// </summary>
public enum FeatureVersionType
{
	LITE,
	FULL
}
