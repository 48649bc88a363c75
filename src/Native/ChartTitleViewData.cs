using System.Drawing;

namespace DevExpress.XtraCharts.Native {
	public class ChartTitleViewData {
		Rectangle rect;

		/// <summary>
		/// The title text's box relative to its anchor point.
		/// </summary>
		internal Rectangle Rect { get { return rect; } }

		internal ChartTitleViewData(Graphics gr, ChartTitle title) {
			rect = RotatedTextUtils.GetBoundsNearPoint(gr, Point.Empty, title.Font, title.Text, title.Docking.TextAngle, title.Docking.NearPosition);
		}
	}
}
