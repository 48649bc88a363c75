/*
 * Blends colors for the hot and selected hatches that GraphicUtils.CreateBrush builds.
 */
using System.Drawing;

namespace DevExpress.XtraCharts.Native {
	public static class HitTestColors {
		/// <summary>
		/// color1 laid over color2 by its alpha (source-over compositing).
		/// </summary>
		internal static Color MixColors(Color color1, Color color2) {
			// Color2 counts only where color1 leaves it uncovered: alpha 120 over an opaque color
			// gives a1 ≈ 0.47, a2 ≈ 0.53 and a = 1.
			float a1 = color1.A / 255f, a2 = color2.A / 255f * (1 - a1), a = a1 + a2;
			// When both colors are fully transparent, a is zero, and returning here avoids
			// dividing by it in Mix.
			if(a <= 0)
				return Color.Transparent;
			return Color.FromArgb((int)(a * 255 + 0.5f), Mix(color1.R, color2.R, a1, a2, a), Mix(color1.G, color2.G, a1, a2, a), Mix(color1.B, color2.B, a1, a2, a));
		}
		/// <summary>
		/// Each channel is weighted by its layer's share and divided by the combined alpha, then
		/// rounded.
		/// </summary>
		static int Mix(int c1, int c2, float a1, float a2, float a) {
			return (int)((c1 * a1 + c2 * a2) / a + 0.5f);
		}
	}
}
