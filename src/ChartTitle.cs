/*
 * Holds one chart title's text and layout settings and serves as its own hit-test target. Docking
 * builds a fresh ChartTitleDocking for the current side each time it is read. ActualTextColor
 * falls back to the appearance's title color, and ActualVisible decides whether the title takes
 * room at all. Setters notify only on a real change, and Assign copies every setting.
 */
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraCharts.Native;

namespace DevExpress.XtraCharts {
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ChartTitle : ChartElement, IHitTest {
		const string textDefault = "Chart Title";
		/// <summary>
		/// One shared default font; ShouldSerializeFont compares against it.
		/// </summary>
		static readonly Font fontDefault = new Font(FontFamily.GenericSansSerif, 16);
		string text = textDefault;
		Font font = fontDefault;
		Color textColor = Color.Empty;
		ChartTitleDockStyle dock = ChartTitleDockStyle.Top;
		StringAlignment alignment = StringAlignment.Center;
		bool antialiasing = true;
		bool visible = true;
		HitTestState hitTestState = new HitTestState();

		/// <summary>
		/// Found by walking the owner chain, so it depends on the title being attached to a chart.
		/// </summary>
		internal Chart Chart { get { return CommonUtils.GetChart(this); } }
		/// <summary>
		/// A new docking object is made on each read from the current dock value.
		/// </summary>
		internal ChartTitleDocking Docking { get { return new ChartTitleDocking(dock); } }
		internal Color ActualTextColor { get { return textColor.IsEmpty ? CommonUtils.GetActualAppearance(this).ChartAppearance.TitleColor : textColor; } }
		/// <summary>
		/// A hidden or empty title takes no room and draws nothing.
		/// </summary>
		internal bool ActualVisible { get { return visible && !string.IsNullOrEmpty(text); } }

		[Category("Appearance")]
		[Description("Gets or sets the title's text.")]
		[DefaultValue(textDefault)]
		public string Text {
			get { return text; }
			set {
				// A null or empty text is accepted; ActualVisible then turns false.
				if(value == text)
					return;
				Changing();
				text = value;
				Changed();
			}
		}
		[Category("Appearance")]
		[Description("Gets or sets the title's font.")]
		public Font Font {
			get { return font; }
			set {
				// A null font is ignored and the current font is kept.
				if(value == null || value.Equals(font))
					return;
				Changing();
				font = value;
				Changed();
			}
		}
		[Category("Appearance")]
		[Description("Gets or sets the title's text color; empty takes the appearance's title color.")]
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
		[Category("Layout")]
		[Description("Gets or sets the side of the chart the title is docked to.")]
		[DefaultValue(ChartTitleDockStyle.Top)]
		public ChartTitleDockStyle Dock {
			get { return dock; }
			set {
				if(value == dock)
					return;
				Changing();
				dock = value;
				Changed();
			}
		}
		[Category("Layout")]
		[Description("Gets or sets the title's alignment along its side.")]
		[DefaultValue(StringAlignment.Center)]
		public StringAlignment Alignment {
			get { return alignment; }
			set {
				if(value == alignment)
					return;
				Changing();
				alignment = value;
				Changed();
			}
		}
		[Category("Appearance")]
		[Description("Gets or sets whether the title's text is antialiased.")]
		[DefaultValue(true)]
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
		[Category("Behavior")]
		[Description("Gets or sets whether the title is shown.")]
		[DefaultValue(true)]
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

		bool ShouldSerializeFont() { return !fontDefault.Equals(font); }
		bool ShouldSerializeTextColor() { return !textColor.IsEmpty; }

		object IHitTest.Object { get { return this; } }
		HitTestState IHitTest.State { get { return hitTestState; } }
		/// <summary>
		/// A hit is any point inside the rectangle registered with prms.
		/// </summary>
		bool IHitTest.HitTest(Point pt, HitTestParams prms) { return prms.Contains(pt); }

		protected override ChartElement CreateObjectForClone() {
			// Made with no owner; Clone then fills it through Assign.
			return new ChartTitle();
		}
		/// <summary>
		/// Copies the settings but not the hit-test state; the font is shared by reference.
		/// </summary>
		public override void Assign(ChartElement obj) {
			base.Assign(obj);
			ChartTitle title = obj as ChartTitle;
			if(title == null)
				return;
			text = title.text;
			font = title.font;
			textColor = title.textColor;
			dock = title.dock;
			alignment = title.alignment;
			antialiasing = title.antialiasing;
			visible = title.visible;
		}
	}
}
