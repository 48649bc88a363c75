using System.Drawing;

namespace DevExpress.XtraCharts.Native {
	/// <summary>
	/// One point of a point or line series: its screen position (argument, first value) and marker.
	/// </summary>
	public class PointViewInfo {
		int index;
		PointSeriesView view;
		Point[] screenPoints;
		MarkerViewInfo markerViewInfo;

		internal int Index { get { return index; } }
		internal PointSeriesView View { get { return view; } }
		internal Point[] ScreenPoints { get { return screenPoints; } }
		internal MarkerViewInfo MarkerViewInfo { get { return markerViewInfo; } set { markerViewInfo = value; } }

		internal PointViewInfo(int index, IPointMapping mapping, PointSeriesView view) {
			this.index = index;
			this.view = view;
			screenPoints = new Point[] { mapping.GetScreenPoint(view.Series.PointScale.GetPointArgument(index), view.Series.ActualPoints[index].Values[0]) };
		}
	}
}
