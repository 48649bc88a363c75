/*
 * Holds the predefined palettes and finds them by name. Each palette is built from RGB integers:
 * every colour gets full alpha, and its gradient partner keeps two thirds of each channel.
 */
using System.Drawing;

namespace DevExpress.XtraCharts {
	public class PaletteRepository {
		/// <summary>
		/// Array order is the order of PaletteNames.
		/// </summary>
		Palette[] palettes = new Palette[] {
			CreatePredefined("Bright", 0x3366CC, 0xDC3912, 0xFF9900, 0x109618, 0x990099, 0x0099C6, 0xDD4477, 0x66AA00),
			CreatePredefined("Pastel", 0x8DD3C7, 0xFFFFB3, 0xBEBADA, 0xFB8072, 0x80B1D3, 0xFDB462, 0xB3DE69, 0xFCCDE5),
			CreatePredefined("Gray", 0x404040, 0x808080, 0xB0B0B0, 0x202020, 0x606060, 0xD0D0D0)
		};

		/// <summary>
		/// Builds a new array on each call.
		/// </summary>
		internal string[] PaletteNames {
			get {
				string[] names = new string[palettes.Length];
				for(int i = 0; i < palettes.Length; i++)
					names[i] = palettes[i].Name;
				return names;
			}
		}
		/// <summary>
		/// Null for an unknown name.
		/// </summary>
		internal Palette this[string name] {
			get {
				// Case-sensitive match; with duplicate names the first palette wins.
				foreach(Palette palette in palettes)
					if(palette.Name == name)
						return palette;
				return null;
			}
		}

		internal PaletteRepository() {
		}
		/// <summary>
		/// Each colour's gradient partner is the same hue at two thirds of its brightness.
		/// </summary>
		static Palette CreatePredefined(string name, params int[] rgbs) {
			PaletteEntry[] entries = new PaletteEntry[rgbs.Length];
			for(int i = 0; i < rgbs.Length; i++) {
				// FromArgb(int) reads alpha from the top byte, which these six-digit values leave
				// at zero, so the outer call sets alpha to 255.
				Color color = Color.FromArgb(255, Color.FromArgb(rgbs[i]));
				// Integer arithmetic truncates: a channel of 255 becomes 170, and 153 becomes 102.
				entries[i] = new PaletteEntry(color, Color.FromArgb(color.R * 2 / 3, color.G * 2 / 3, color.B * 2 / 3));
			}
			return new Palette(name, true, entries);
		}
	}
}
