/*
 * Holds one appearance's legend background, border and text colors, fixed at construction,
 * together with a solid fill style.
 */
using System.Drawing;

namespace DevExpress.XtraCharts.Native {
	public class LegendAppearance {
		Color backColor;
		Color borderColor;
		Color textColor;
		/// <summary>
		/// Each instance creates its own fill, so legend appearances never share one.
		/// </summary>
		RectangleFillStyle fillStyle = AppearanceRepository.CreateSolidFill();

		internal Color BackColor { get { return backColor; } }
		internal Color BorderColor { get { return borderColor; } }
		internal Color TextColor { get { return textColor; } }
		internal RectangleFillStyle FillStyle { get { return fillStyle; } }

		internal LegendAppearance(Color backColor, Color borderColor, Color textColor) {
			this.backColor = backColor;
			this.borderColor = borderColor;
			this.textColor = textColor;
		}
	}
}
