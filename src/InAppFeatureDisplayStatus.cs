/// <summary>
/// A two-valued enum with a none state and a shown state.
/// </summary>
public enum InAppFeatureDisplayStatus
{
	None,
	Shown
}
