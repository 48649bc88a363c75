/*
 * Holds one appearance's axis color and interlace color, both fixed at construction.
 */
using System.Drawing;

namespace DevExpress.XtraCharts.Native {
	public class AxisAppearance {
		Color color;
		Color interlacedColor;
		/// <summary>
		/// Each axis appearance gets its own solid fill, so no fill object is shared.
		/// </summary>
		RectangleFillStyle interlacedFillStyle = AppearanceRepository.CreateSolidFill();

		internal Color Color { get { return color; } }
		internal Color InterlacedColor { get { return interlacedColor; } }
		internal RectangleFillStyle InterlacedFillStyle { get { return interlacedFillStyle; } }

		internal AxisAppearance(Color color, Color interlacedColor) {
			this.color = color;
			this.interlacedColor = interlacedColor;
		}
	}
}
