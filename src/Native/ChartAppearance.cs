/*
 * Holds one appearance's chart background, border and title colors, fixed at construction. Chart
 * reads BackColor when its own color is empty.
 */
using System.Drawing;

namespace DevExpress.XtraCharts.Native {
	public class ChartAppearance {
		Color backColor;
		Color borderColor;
		Color titleColor;

		internal Color BackColor { get { return backColor; } }
		internal Color BorderColor { get { return borderColor; } }
		internal Color TitleColor { get { return titleColor; } }

		internal ChartAppearance(Color backColor, Color borderColor, Color titleColor) {
			this.backColor = backColor;
			this.borderColor = borderColor;
			this.titleColor = titleColor;
		}
	}
}
