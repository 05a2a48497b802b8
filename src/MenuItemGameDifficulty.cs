/// <summary>
/// Game difficulty levels, numbered 1 to 3 when stored as ints.
/// </summary>
public enum MenuItemGameDifficulty
{
	Easy = 1,
	Normal = 2,
	Hard = 3
}
