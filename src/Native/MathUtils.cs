using System;

namespace DevExpress.XtraCharts.Native {
	public static class MathUtils {
		const double Epsilon = 1e-10;

		/// <summary>
		/// Values closer than Epsilon, relative to the larger magnitude (at least 1), are equal.
		/// </summary>
		internal static int CompareDoubles(double a, double b) {
			if(a == b)
				return 0;
			if(Math.Abs(a - b) < Epsilon * Math.Max(1, Math.Max(Math.Abs(a), Math.Abs(b))))
				return 0;
			return a < b ? -1 : 1;
		}
		/// <summary>
		/// To [0, 2 pi).
		/// </summary>
		internal static double NormalizeRadian(double angle) {
			return Normalize(angle, 2 * Math.PI);
		}
		/// <summary>
		/// To [0, 360).
		/// </summary>
		internal static double NormalizeDegree(double angle) {
			return Normalize(angle, 360);
		}
		static double Normalize(double angle, double period) {
			angle %= period;
			if(angle < 0)
				angle += period;
			return angle < period ? angle : 0;
		}
		internal static double Degree2Radian(double angle) {
			return angle * Math.PI / 180;
		}
	}
}
