/*
 * Holds the settings of an axis title and is shared by the X and Y title subclasses; it is hidden
 * by default. CalcSize gives the room the title needs across the axis, Location gives where along
 * the axis it is anchored, and DrawContent hands placement and drawing to AxisTitleViewInfo. The
 * title is its own hit-test target with its own state. Setters notify only on a real change.
 */
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using DevExpress.XtraCharts.Native;

namespace DevExpress.XtraCharts {
	[DesignerSerializer("DevExpress.XtraCharts.Design.ChartItemSerializer,DevExpress.XtraCharts.v6.1", "System.ComponentModel.Design.Serialization.CodeDomSerializer")]
	public abstract class AxisTitle : ChartElement, IHitTest {
		const string DefaultText = "Axis Title";
		static readonly Font DefaultFont = new Font("Tahoma", 12);
		string text = DefaultText;
		/// <summary>
		/// Hidden by default, so ShouldSerialize treats visible true as a change.
		/// </summary>
		bool visible = false;
		Font font = DefaultFont;
		Color textColor = Color.Empty;
		bool antialiasing = true;
		StringAlignment alignment = StringAlignment.Center;
		/// <summary>
		/// Kept per title and returned through IHitTest.State.
		/// </summary>
		HitTestState hitTestState = new HitTestState();

		internal Axis Axis { get { return (Axis)Owner; } }
		internal Color ActualTextColor { get { return textColor.IsEmpty ? CommonUtils.GetActualAppearance(this).XYDiagramAppearance.AxisAppearance.Color : textColor; } }
		/// <summary>
		/// The axis value the title is anchored at: the range start for Near, its end for Far and
		/// its middle for Center; AxisTitleViewInfo then shifts it by half the text width.
		/// </summary>
		internal double Location {
			// Near and Far return infinities rather than range ends. For Center with a range of 2
			// to 8, the value is (2 + 8) / 2 = 5.
			get {
				switch (alignment) {
					case StringAlignment.Near: return double.NegativeInfinity;
					case StringAlignment.Far: return double.PositiveInfinity;
					default: return (Axis.Range.Min + Axis.Range.Max) / 2;
				}
			}
		}

		[DefaultValue(DefaultText)]
		[Description("Gets or sets the text of the axis title.")]
		[Category("Appearance")]
		public string Text {
			get { return text; }
			set {
				// A null or empty text is accepted; CalcSize then returns 0 and DrawContent draws
				// nothing.
				if (value == text)
					return;
				Changing();
				text = value;
				Changed();
			}
		}
		[DefaultValue(false)]
		[Description("Gets or sets whether the axis title is visible.")]
		[Category("Appearance")]
		public bool Visible {
			get { return visible; }
			set {
				if (value == visible)
					return;
				Changing();
				visible = value;
				Changed();
			}
		}
		[Description("Gets or sets the font of the axis title.")]
		[Category("Appearance")]
		public Font Font {
			get { return font; }
			set {
				if (value == null || value.Equals(font))
					return;
				Changing();
				font = value;
				Changed();
			}
		}
		[Description("Gets or sets the text color of the axis title.")]
		[Category("Appearance")]
		public Color TextColor {
			get { return textColor; }
			set {
				if (value == textColor)
					return;
				Changing();
				textColor = value;
				Changed();
			}
		}
		[DefaultValue(true)]
		[Description("Gets or sets whether the axis title is drawn with antialiasing.")]
		[Category("Appearance")]
		public bool Antialiasing {
			get { return antialiasing; }
			set {
				if (value == antialiasing)
					return;
				Changing();
				antialiasing = value;
				Changed();
			}
		}
		[DefaultValue(StringAlignment.Center)]
		[Description("Gets or sets where along the axis the title is placed.")]
		[Category("Appearance")]
		public StringAlignment Alignment {
			get { return alignment; }
			set {
				if (value == alignment)
					return;
				Changing();
				alignment = value;
				Changed();
			}
		}

		protected AxisTitle(Axis axis) : base(axis) { }

		object IHitTest.Object { get { return this; } }
		HitTestState IHitTest.State { get { return hitTestState; } }
		bool IHitTest.HitTest(Point pt, HitTestParams prms) {
			// A hit is any point inside the rectangle registered with prms.
			return prms.Contains(pt);
		}

		bool ShouldSerializeFont() { return !font.Equals(DefaultFont); }
		bool ShouldSerializeTextColor() { return !textColor.IsEmpty; }
		internal bool ShouldSerialize() {
			// The defaults are text "Axis Title", hidden, the default font, empty color,
			// antialiasing on and centered; any difference makes this true.
			return text != DefaultText || visible || ShouldSerializeFont() || ShouldSerializeTextColor() ||
				!antialiasing || alignment != StringAlignment.Center;
		}
		/// <summary>
		/// The room across the axis: the text height, as a vertical axis turns its title.
		/// </summary>
		internal int CalcSize(Graphics gr) {
			if (!visible || string.IsNullOrEmpty(text))
				return 0;
			// The text is measured unrotated, and only its height is taken.
			return RotatedTextUtils.GetBoundsNearPoint(gr, Point.Empty, font, text, 0, NearTextPosition.Bottom).Height;
		}
		internal void DrawContent(Graphics gr) {
			// Only the text is checked here; a new AxisTitleViewInfo works out the placement and
			// draws on each call.
			if (!string.IsNullOrEmpty(text))
				new AxisTitleViewInfo(this).CalculateAndDraw(gr);
		}
		/// <summary>
		/// Copies the settings but keeps this title's own hit-test state; the font is shared by
		/// reference.
		/// </summary>
		public override void Assign(ChartElement obj) {
			base.Assign(obj);
			AxisTitle title = obj as AxisTitle;
			if (title == null)
				return;
			text = title.text;
			visible = title.visible;
			font = title.font;
			textColor = title.textColor;
			antialiasing = title.antialiasing;
			alignment = title.alignment;
		}
		public override string ToString() {
			return "(AxisTitle)";
		}
	}
}
