/*
 * Defines the settings shared by series point labels: visibility, font, colours and antialiasing,
 * plus an owned fill, border and shadow, and hit testing. Setters return early on an equal value
 * and otherwise wrap the write in Changing and Changed. The label text comes from the owning
 * series' view for each point index, and CalcMaxBoundSize measures that text with the font and
 * pads it by the border on both sides. Each ShouldSerialize method compares one setting with its
 * initial value, and the internal ShouldSerialize ORs them all, so an untouched label can be
 * skipped.
 */
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;
using DevExpress.XtraCharts.Native;

namespace DevExpress.XtraCharts {
	/// <summary>
	/// Settings of the point labels of a series (its Owner). An empty TextColor draws the text in
	/// an automatic colour from the point; an empty BackColor takes the appearance's.
	/// </summary>
	[ControlBuilder(typeof(LabelControlBuilder))]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public abstract class SimpleSeriesLabel : ChartElement, IHitTest {
		/// <summary>
		/// One static font is the initial value of every label. ShouldSerializeFont compares
		/// against it with Equals, so a font equal to it is not written even when it was set
		/// explicitly.
		/// </summary>
		static readonly Font DefaultFont = new Font(FontFamily.GenericSansSerif, 8);
		bool visible;
		Font font = DefaultFont;
		Color textColor = Color.Empty;
		Color backColor = Color.Empty;
		bool antialiasing;
		RectangleFillStyle fillStyle;
		RectangularBorder border;
		Shadow shadow;
		HitTestState hitTestState = new HitTestState();

		protected SimpleSeriesLabel() {
			// The base constructor reads the virtual DefaultVisible, so a subclass override runs
			// before the subclass's own constructor body and must not depend on its fields.
			visible = DefaultVisible;
			fillStyle = new RectangleFillStyle(this);
			border = new OutsideRectangularBorder(this, true, Color.Empty);
			shadow = new Shadow(this);
		}

		protected virtual bool DefaultVisible { get { return true; } }
		[Category("Behavior"), Description("Gets or sets whether the labels are shown.")]
		public bool Visible {
			get { return visible; }
			set {
				if(value == visible)
					return;
				Changing();
				visible = value;
				Changed();
			}
		}
		[Category("Appearance"), Description("Gets or sets the font of the label text.")]
		public Font Font {
			get { return font; }
			set {
				// A null font is ignored and the current one stays, so the font never becomes null
				// through this setter.
				if(value == null || value.Equals(font))
					return;
				Changing();
				font = value;
				Changed();
			}
		}
		[Category("Appearance"), Description("Gets or sets the text colour; empty takes a colour from the point.")]
		public Color TextColor {
			get { return textColor; }
			set {
				if(value == textColor)
					return;
				Changing();
				textColor = value;
				Changed();
			}
		}
		[Category("Appearance"), Description("Gets or sets the background colour; empty takes the appearance's.")]
		public Color BackColor {
			// An empty stored colour reads as the appearance's chart back colour.
			// ShouldSerializeBackColor still checks the stored field, so the fallback colour is
			// not written.
			get { return backColor.IsEmpty ? CommonUtils.GetActualAppearance(this).ChartAppearance.BackColor : backColor; }
			set {
				if(value == backColor)
					return;
				Changing();
				backColor = value;
				Changed();
			}
		}
		[Category("Appearance"), Description("Gets or sets whether the text is antialiased.")]
		public bool Antialiasing {
			get { return antialiasing; }
			set {
				if(value == antialiasing)
					return;
				Changing();
				antialiasing = value;
				Changed();
			}
		}
		[Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets the background fill style.")]
		public RectangleFillStyle FillStyle { get { return fillStyle; } }
		[Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets the border settings.")]
		public RectangularBorder Border { get { return border; } }
		[Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets the shadow settings.")]
		public Shadow Shadow { get { return shadow; } }
		internal SeriesBase SeriesBase { get { return Owner as SeriesBase; } }

		internal string ConstructText(int pointIndex) {
			SeriesBase series = SeriesBase;
			// When Owner is not a SeriesBase the text is empty, so CalcMaxBoundSize then measures
			// only the border padding.
			return series != null ? series.View.GetPointText(pointIndex) : string.Empty;
		}
		protected internal virtual SizeF CalcMaxBoundSize(Graphics gr, int pointIndex) {
			SizeF size = gr.MeasureString(ConstructText(pointIndex), font);
			// The border counts on both sides: text measuring 40×13 with a thickness of 1 gives a
			// size of 42×15.
			int thickness = 2 * border.GetActualThickness();
			return new SizeF(size.Width + thickness, size.Height + thickness);
		}
		bool ShouldSerializeVisible() { return visible != DefaultVisible; }
		bool ShouldSerializeFont() { return !font.Equals(DefaultFont); }
		bool ShouldSerializeTextColor() { return !textColor.IsEmpty; }
		bool ShouldSerializeBackColor() { return !backColor.IsEmpty; }
		bool ShouldSerializeAntialiasing() { return antialiasing; }
		bool ShouldSerializeFillStyle() { return fillStyle.ShouldSerialize(); }
		bool ShouldSerializeBorder() { return border.ShouldSerialize(); }
		bool ShouldSerializeShadow() { return shadow.ShouldSerialize(); }
		protected internal virtual bool ShouldSerialize() {
			return ShouldSerializeVisible() || ShouldSerializeFont() || ShouldSerializeTextColor() || ShouldSerializeBackColor() ||
				ShouldSerializeAntialiasing() || ShouldSerializeFillStyle() || ShouldSerializeBorder() || ShouldSerializeShadow();
		}

		object IHitTest.Object { get { return this; } }
		HitTestState IHitTest.State { get { return hitTestState; } }
		/// <summary>
		/// A hit is decided only by prms.Contains; the label adds no test of its own.
		/// </summary>
		bool IHitTest.HitTest(Point pt, HitTestParams prms) { return prms.Contains(pt); }

		public override void Assign(ChartElement obj) {
			base.Assign(obj);
			SimpleSeriesLabel label = obj as SimpleSeriesLabel;
			if(label == null)
				return;
			visible = label.visible;
			// The font reference is shared with the source label rather than copied.
			font = label.font;
			textColor = label.textColor;
			backColor = label.backColor;
			antialiasing = label.antialiasing;
			fillStyle.Assign(label.fillStyle);
			border.Assign(label.border);
			shadow.Assign(label.shadow);
		}
	}
}
