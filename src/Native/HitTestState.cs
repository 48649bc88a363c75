using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevExpress.XtraCharts.Native {
	/// <summary>
	/// Whether an element is hot or selected; a selected element is painted over with a hatch.
	/// </summary>
	public class HitTestState {
		static readonly Brush hatchBrush = new HatchBrush(HatchStyle.Percent50, Color.FromArgb(160, Color.Black), Color.Transparent);
		static readonly Brush hatchBrushLight = new HatchBrush(HatchStyle.Percent50, Color.FromArgb(160, Color.White), Color.Transparent);
		bool hot;
		bool select;

		internal bool Normal { get { return !hot && !select; } }
		internal bool Hot { get { return hot; } set { hot = value; } }
		internal bool Select { get { return select; } set { select = value; } }
		internal Brush HatchBrush { get { return hatchBrush; } }
		internal Brush HatchBrushLight { get { return hatchBrushLight; } }
	}
}
