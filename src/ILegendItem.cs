/*
 * An item with Count legend entries, each having text and a marker.
 */
using System.Drawing;

namespace DevExpress.XtraCharts {
	public interface ILegendItem {
		int Count { get; }
		string GetLegendText(int index);
		void DrawLegendMarker(Graphics gr, Rectangle bounds, int index);
	}
}
