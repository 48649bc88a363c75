using System;
using System.Drawing;

namespace DevExpress.XtraCharts.Native {
	/// <summary>
	/// Angles are parametric, in radians, counted counter-clockwise from the right: the point at t
	/// is (cx + a cos t, cy - b sin t), so a sector's area grows linearly with its sweep.
	/// </summary>
	public class Ellipse {
		readonly PointF center;
		readonly double a, b;

		internal PointF Center { get { return center; } }

		internal Ellipse(RectangleF bounds) {
			center = new PointF(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);
			a = bounds.Width / 2.0;
			b = bounds.Height / 2.0;
		}
		internal PointF CalcPoint(double angle) {
			return new PointF((float)(center.X + a * Math.Cos(angle)), (float)(center.Y - b * Math.Sin(angle)));
		}
		/// <summary>
		/// The parametric angle of the rim point seen from the centre in the direction of the given angle.
		/// </summary>
		internal double CalcEllipseAngleFromCircleAngle(double angle) {
			return Math.Atan2(a * Math.Sin(angle), b * Math.Cos(angle));
		}
	}
}
