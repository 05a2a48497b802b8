/// <summary>
/// Keeps the black hole strength constant in one place.
/// </summary>
public static class PinballPhysics
{
	public const float BlackHoleStrength = 1000.0f;
}
