using System.Drawing;

namespace DevExpress.XtraCharts.Native {
	public class ChartAppearance {
		Color backColor;
		Color borderColor;
		Color titleColor;
		RectangleFillStyle fillStyle = AppearanceRepository.CreateSolidFill();

		internal Color BackColor { get { return backColor; } }
		internal Color BorderColor { get { return borderColor; } }
		internal Color TitleColor { get { return titleColor; } }
		internal RectangleFillStyle FillStyle { get { return fillStyle; } }

		internal ChartAppearance(Color backColor, Color borderColor, Color titleColor) {
			this.backColor = backColor;
			this.borderColor = borderColor;
			this.titleColor = titleColor;
		}
	}
}
