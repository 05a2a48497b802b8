/// <summary>
/// Four score boards; GlobalScoreDirector uses each value's name as the board ID and as a
/// preference-key suffix.
/// </summary>
public enum GameCenterHighScore
{
	Normal,
	Endurance,
	BossRunAlpha,
	BossRunBravo
}
