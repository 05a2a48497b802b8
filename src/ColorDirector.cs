/*
 * Converts hue, saturation and lightness to an RGB Color, with a helper for fully saturated
 * mid-lightness hues.
 */
using UnityEngine;

public static class ColorDirector
{
	// http://en.wikipedia.org/wiki/HSL_color_space
	// Input:  h in range [0, 1)
	// Input:  sl,l in range [0, 1]
	// Output: color with r,g,b in range [0, 1]
	public static Color HSL2RGB(double h, double sl, double l)
	{
		double v;
		double r, g, b;

		r = l;   // default to gray
		g = l;
		b = l;
		v = (l <= 0.5) ? (l * (1.0 + sl)) : (l + sl - l * sl);
		if (v > 0)
		{
			double m;
			double sv;
			int sextant;
			double fract, vsf, mid1, mid2;

			m = l + l - v;
			sv = (v - m ) / v;
			// The hue picks one of six sextants: H2RGB(0) gives v 1, m 0 and sextant 0, so red,
			// and a hue of 1/3 gives sextant 2, so green. A hue of 1.0 makes sextant 6, which no
			// case handles, leaving the gray default.
			h *= 6.0;
			sextant = (int)h;
			fract = h - sextant;
			vsf = v * sv * fract;
			mid1 = m + vsf;
			mid2 = v - vsf;
			switch (sextant)
			{
			case 0:
				r = v;
				g = mid1;
				b = m;
				break;
			case 1:
				r = mid2;
				g = v;
				b = m;
				break;
			case 2:
				r = m;
				g = v;
				b = mid1;
				break;
			case 3:
				r = m;
				g = mid2;
				b = v;
				break;
			case 4:
				r = mid1;
				g = m;
				b = v;
				break;
			case 5:
				r = v;
				g = m;
				b = mid2;
				break;
			}
		}

		return new Color((float)r, (float)g, (float)b);
	}
	
	public static Color H2RGB(double h)
	{
		return HSL2RGB(h, 1.0, 0.5);
	}
}
