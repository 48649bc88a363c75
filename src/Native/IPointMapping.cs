using System.Drawing;

namespace DevExpress.XtraCharts.Native {
	/// <summary>
	/// Maps (argument, value) pairs of the series to screen points of a diagram.
	/// </summary>
	public interface IPointMapping : IPointTarget {
		bool Rotated { get; }
		Point GetScreenPoint(double argument, double value);
		void UpdateRanges(Series[] actualSeries);
		double CorrectAngle(double angle);
		Point[] InterimPoints2ScreenPoints(Point[] points);
		Point GetInterimPoint(double argument, double value);
		Point ApplyOffset(Point point, int offset);
	}
}
