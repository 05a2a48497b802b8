/*
 * Checks ColorDirector's hue, saturation and lightness conversion against known colours: the
 * middle of each sixth of the wheel, hue 1 giving mid grey, lightness 0.75 and 0, and the hue-only
 * helper.
 */
using UnityEngine;
using Xunit;

public class ColorTests
{
	/// <summary>
	/// Each row is hue, saturation and lightness, then the expected red, green and blue, compared
	/// to four places.
	/// </summary>
	[Theory]
	[InlineData(0.0, 1.0, 0.5, 1.0, 0.0, 0.0)]
	[InlineData(0.5 / 6, 1.0, 0.5, 1.0, 0.5, 0.0)]
	[InlineData(1.5 / 6, 1.0, 0.5, 0.5, 1.0, 0.0)]
	[InlineData(2.5 / 6, 1.0, 0.5, 0.0, 1.0, 0.5)]
	[InlineData(3.5 / 6, 1.0, 0.5, 0.0, 0.5, 1.0)]
	[InlineData(4.5 / 6, 1.0, 0.5, 0.5, 0.0, 1.0)]
	[InlineData(5.5 / 6, 1.0, 0.5, 1.0, 0.0, 0.5)]
	[InlineData(1.0, 1.0, 0.5, 0.5, 0.5, 0.5)]
	[InlineData(0.0, 1.0, 0.75, 1.0, 0.5, 0.5)]
	[InlineData(0.3, 1.0, 0.0, 0.0, 0.0, 0.0)]
	public void HslGivesEachSextantsColour(double h, double s, double l, float r, float g, float b)
	{
		Color c = ColorDirector.HSL2RGB(h, s, l);
		Assert.Equal(r, c.r, 4);
		Assert.Equal(g, c.g, 4);
		Assert.Equal(b, c.b, 4);
	}

	[Fact]
	public void HueAloneIsFullySaturatedAtHalfLightness()
	{
		Color c = ColorDirector.H2RGB(2.5 / 6);
		Assert.Equal(new Color(0.0f, 1.0f, 0.5f), c);
	}
}
