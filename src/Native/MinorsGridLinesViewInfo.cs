/*
 * Computes and draws the minor grid lines of an axis. It reuses the major view info's CalcPoint1
 * and CalcPoint2, so minor and major lines share the same endpoint mapping. When MinorVisible is
 * false nothing is computed or drawn.
 */
using System.Drawing;

namespace DevExpress.XtraCharts.Native {
	public class MinorsGridLinesViewInfo {
		GridLines gridLines;
		public Point[] Points1 { get { return points1; } }
		public Point[] Points2 { get { return points2; } }
		Point[] points1;  //from
		Point[] points2;  //to
		public MinorsGridLinesViewInfo(GridLines gridLines) {
			this.gridLines = gridLines;
		}
		/// <summary>
		/// Rebuilds both arrays on every call, so a pair at index i is always one line.
		/// </summary>
		private void CalcPoints(double[] minorValues) {
			points1 = new Point[minorValues.Length];
			points2 = new Point[minorValues.Length];
			for (int i = 0; i < minorValues.Length; i++) {
				points1[i] = gridLines.ViewInfo.CalcPoint1(minorValues[i]);
				points2[i] = gridLines.ViewInfo.CalcPoint2(minorValues[i]);
			}
		}
		bool Calculate() {
			if (!gridLines.MinorVisible) return false;
			CalcPoints(gridLines.Axis.MinorValues);
			return true;
		}
		/// <summary>
		/// Draws with the minor style and color, not the major ones.
		/// </summary>
		void Draw(Graphics gr) {
			for (int i = 0; i < points1.Length; i++)
				gridLines.MinorLineStyle.DrawLine(gr, points1[i], points2[i], gridLines.ActualMinorColor);
		}
		public void CalculateAndDraw(Graphics gr) {
			if (Calculate())
				Draw(gr);
		}
	}
}
