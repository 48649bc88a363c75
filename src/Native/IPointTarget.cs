/*
 * Exposes a settable screen rectangle that IPointMapping builds on.
 */
using System.Drawing;

namespace DevExpress.XtraCharts.Native {
	public interface IPointTarget {
		Rectangle Bounds { get; set; }
	}
}
