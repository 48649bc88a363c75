using System.Drawing;

namespace DevExpress.XtraCharts {
	/// <summary>
	/// One palette colour; Color2 is the second colour of gradient fills.
	/// </summary>
	public class PaletteEntry {
		Color color;
		Color color2;

		internal Color Color { get { return color; } }
		internal Color Color2 { get { return color2; } }

		internal PaletteEntry(Color color, Color color2) {
			this.color = color;
			this.color2 = color2;
		}
	}
}
