/// <summary>
/// A four-valued enum of game types, listed in the same order as GameCenterHighScore's boards.
/// </summary>
public enum GameType
{
	Normal,
	Endurance,
	BossRunAlpha,
	BossRunBravo
}
