/// <summary>
/// A two-valued enum; ExplosionDirector.Create appends the chosen value to each explosion object's
/// name.
/// </summary>
public enum ExplosionType
{
	Box,
	Radiant
}
