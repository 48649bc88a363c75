namespace DevExpress.XtraCharts {
	public class Palette {
		string name;
		bool predefined;
		PaletteEntry[] entries;

		internal string Name { get { return name; } }
		/// <summary>
		/// Wraps around, so series past the last entry start again from the first.
		/// </summary>
		internal PaletteEntry this[int index] { get { return entries[(index % entries.Length + entries.Length) % entries.Length]; } }

		internal Palette(string name, bool predefined, PaletteEntry[] entries) {
			this.name = name;
			this.predefined = predefined;
			this.entries = entries;
		}
	}
}
