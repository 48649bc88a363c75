using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevExpress.XtraCharts.Native {
	/// <summary>
	/// Whether an element is hot or selected. A selected element is painted over with a hatch;
	/// each hatch brush is new, for the caller to dispose, and null when nothing is selected.
	/// </summary>
	public class HitTestState {
		bool hot;
		bool select;

		internal bool Normal { get { return !hot && !select; } }
		internal bool Hot { get { return hot; } set { hot = value; } }
		internal bool Select { get { return select; } set { select = value; } }
		internal Brush HatchBrush { get { return CreateHatchBrush(Color.Black); } }
		internal Brush HatchBrushLight { get { return CreateHatchBrush(Color.White); } }

		Brush CreateHatchBrush(Color color) {
			return select ? new HatchBrush(HatchStyle.Percent50, Color.FromArgb(160, color), Color.Transparent) : null;
		}
	}
}
