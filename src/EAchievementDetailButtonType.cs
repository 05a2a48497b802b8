/// <summary>
/// A single-valued enum; MenuScene gives the achievements screen's Endurance launch button this
/// type.
/// </summary>
public enum EAchievementDetailButtonType
{
	LaunchEnduranceMode
}
