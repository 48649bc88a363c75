/*
 * The XY diagram's part of a root appearance: back colour, border colour and axis appearance are
 * set once by the constructor and only read afterwards.
 */
using System.Drawing;

namespace DevExpress.XtraCharts.Native {
	public class XYDiagramAppearance {
		Color backColor;
		Color borderColor;
		/// <summary>
		/// Not a constructor argument, so every diagram appearance starts with a solid fill of its
		/// own.
		/// </summary>
		RectangleFillStyle fillStyle = AppearanceRepository.CreateSolidFill();
		AxisAppearance axisAppearance;

		internal Color BackColor { get { return backColor; } }
		internal Color BorderColor { get { return borderColor; } }
		internal RectangleFillStyle FillStyle { get { return fillStyle; } }
		internal AxisAppearance AxisAppearance { get { return axisAppearance; } }

		internal XYDiagramAppearance(Color backColor, Color borderColor, AxisAppearance axisAppearance) {
			this.backColor = backColor;
			this.borderColor = borderColor;
			this.axisAppearance = axisAppearance;
		}
	}
}
