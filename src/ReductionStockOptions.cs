/*
 * Holds the reduction highlight for stock views: whether it is on, its colour, and which price
 * level is compared. Each setter fires Changing and Changed only when the value really changes.
 * ShouldSerialize reports true when any of the three differs from its default of visible, red and
 * Close.
 */
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.XtraCharts {
	/// <summary>
	/// A point whose Level value is lower than the previous point's is drawn in Color.
	/// </summary>
	public class ReductionStockOptions : ChartElement {
		static readonly Color DefaultColor = Color.Red;
		bool visible = true;
		Color color = DefaultColor;
		StockLevel level = StockLevel.Close;

		[Category("Appearance"), Description("Gets or sets whether reduced points are drawn in the reduction color.")]
		public bool Visible {
			get { return visible; }
			set {
				if (value == visible) return;
				Changing();
				visible = value;
				Changed();
			}
		}
		[Category("Appearance"), Description("Gets or sets the color of reduced points.")]
		public Color Color {
			get { return color; }
			set {
				if (value == color) return;
				Changing();
				color = value;
				Changed();
			}
		}
		[Category("Behavior"), Description("Gets or sets the value compared with the previous point's to find a reduction.")]
		public StockLevel Level {
			get { return level; }
			set {
				if (value == level) return;
				Changing();
				level = value;
				Changed();
			}
		}

		internal ReductionStockOptions(ChartElement owner) : base(owner) {
		}
		/// <summary>
		/// Visible defaults to true, so only false is written.
		/// </summary>
		bool ShouldSerializeVisible() { return !visible; }
		bool ShouldSerializeColor() { return color != DefaultColor; }
		bool ShouldSerializeLevel() { return level != StockLevel.Close; }
		internal bool ShouldSerialize() {
			return ShouldSerializeVisible() || ShouldSerializeColor() || ShouldSerializeLevel();
		}
		protected override ChartElement CreateObjectForClone() {
			return new ReductionStockOptions(null);
		}
		public override void Assign(ChartElement obj) {
			base.Assign(obj);
			ReductionStockOptions options = obj as ReductionStockOptions;
			if (options == null) return;
			// Assign copies the three fields directly, without change notifications.
			visible = options.visible;
			color = options.color;
			level = options.level;
		}
	}
}
