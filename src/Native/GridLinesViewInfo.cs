/*
 * Computes and draws the major grid lines of an axis. Calculate does nothing for hidden grid
 * lines; otherwise it maps each axis grid value to a start and an end screen point.
 * CalculateAndDraw then draws one line per pair, using the grid lines' style and color.
 */
using System;
using System.Drawing;

namespace DevExpress.XtraCharts.Native {
	public class GridLinesViewInfo {
		GridLines gridLines;
		public Point[] Points1 { get { return points1; } }
		public Point[] Points2 { get { return points2; } }
		Point[] points1;  //from
		Point[] points2;  //to
		public GridLinesViewInfo(GridLines gridLines) {
			this.gridLines = gridLines;
		}
		private void Draw(Graphics gr) {
			for (int i = 0; i < points1.Length; i++)
				gridLines.LineStyle.DrawLine(gr, points1[i], points2[i], gridLines.ActualColor);
		}
		private void CalcPoints(double[] values) {
			points1 = new Point[values.Length];
			points2 = new Point[values.Length];
			for (int i = 0; i < values.Length; i++) {
				points1[i] = CalcPoint1(values[i]);
				points2[i] = CalcPoint2(values[i]);
			}
		}
		/// <summary>
		/// Pairs the value with negative, then positive infinity to get the two ends of one line;
		/// the minor view info reuses both methods.
		/// </summary>
		internal Point CalcPoint1(double val) {
			return gridLines.Axis.GetScreenPoint(val, Double.NegativeInfinity);
		}
		internal Point CalcPoint2(double val) {
			return gridLines.Axis.GetScreenPoint(val, Double.PositiveInfinity);
		}
		public bool Calculate() {
			if (!gridLines.Visible) return false;
			CalcPoints(gridLines.Axis.GridInfo.Values);
			return true;
		}
		public void CalculateAndDraw(Graphics gr) {
			if (Calculate())
				Draw(gr);
		}
	}
}
