/*
 * Holds the fixed table of built-in chart appearances and lets a chart look one up by name. Each
 * entry bundles colors for the chart, the XY diagram with its axes, and the legend. The table is
 * static and shared by every repository instance.
 */
using System.Drawing;

namespace DevExpress.XtraCharts.Native {
	public class AppearanceRepository {
		/// <summary>
		/// Order matters: the first entry is the default, and Names lists the entries in this
		/// order.
		/// </summary>
		static readonly RootAppearance[] appearances = new RootAppearance[] {
			new RootAppearance("Light", "Bright",
				new ChartAppearance(Color.White, Color.FromArgb(128, 128, 128), Color.FromArgb(32, 32, 32)),
				new XYDiagramAppearance(Color.FromArgb(250, 250, 250), Color.FromArgb(128, 128, 128),
					new AxisAppearance(Color.FromArgb(96, 96, 96), Color.FromArgb(236, 236, 236))),
				new LegendAppearance(Color.White, Color.FromArgb(128, 128, 128), Color.Black)),
			new RootAppearance("Dark", "Pastel",
				new ChartAppearance(Color.FromArgb(32, 40, 48), Color.FromArgb(16, 16, 16), Color.FromArgb(240, 240, 240)),
				new XYDiagramAppearance(Color.FromArgb(48, 56, 64), Color.FromArgb(112, 120, 128),
					new AxisAppearance(Color.FromArgb(176, 176, 176), Color.FromArgb(58, 67, 76))),
				new LegendAppearance(Color.FromArgb(48, 56, 64), Color.FromArgb(112, 120, 128), Color.FromArgb(240, 240, 240)))
		};

		/// <summary>
		/// Chart.ActualAppearance and CommonUtils fall back to this entry when no appearance
		/// matches.
		/// </summary>
		internal static RootAppearance DefaultAppearance { get { return appearances[0]; } }
		internal string[] Names {
			get {
				// A new array is built on each call, so callers may change it freely.
				string[] names = new string[appearances.Length];
				for(int i = 0; i < appearances.Length; i++)
					names[i] = appearances[i].Name;
				return names;
			}
		}
		/// <summary>
		/// Null for an unknown name.
		/// </summary>
		internal RootAppearance this[string name] {
			get {
				// Names are compared exactly, including case, and the first match wins.
				foreach(RootAppearance appearance in appearances)
					if(appearance.Name == name)
						return appearance;
				return null;
			}
		}

		internal AppearanceRepository() {
		}
		/// <summary>
		/// The fill has no owner element, and each call returns a new instance.
		/// </summary>
		internal static RectangleFillStyle CreateSolidFill() {
			RectangleFillStyle fillStyle = new RectangleFillStyle(null);
			fillStyle.FillMode = FillMode.Solid;
			return fillStyle;
		}
	}
}
