/// <summary>
/// A plain three-valued enum naming the kinds an achievement can be.
/// </summary>
public enum AchievementType
{
	Slider,
	Toggle,
	Static
}
