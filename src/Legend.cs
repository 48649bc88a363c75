/*
 * Settings, layout and drawing of the chart legend. Colors and fill left unset fall back to the
 * legend appearance of the chart's current appearance. ModifyDiagramBounds measures the items with
 * a LegendViewData and shrinks the diagram bounds for outside alignments. DrawContent measures
 * again and hands the result to a LegendViewInfo, which places and paints the legend. The legend
 * also answers the chart's hit tests through IHitTest.
 */
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;
using DevExpress.XtraCharts.Native;

namespace DevExpress.XtraCharts {
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Legend : ChartElement, IHitTest {
		/// <summary>
		/// These defaults feed the field initializers, the DefaultValue attributes and the
		/// ShouldSerialize checks, so changing one keeps all of them in step.
		/// </summary>
		const int spacingHorizontalDefault = 4;
		const int spacingVerticalDefault = 2;
		static readonly Size markerSizeDefault = new Size(20, 16);
		/// <summary>
		/// One static font serves as the default for every legend; the Font setter only replaces
		/// the reference and never changes or disposes this object.
		/// </summary>
		static readonly Font fontDefault = new Font(FontFamily.GenericSansSerif, 8);
		bool visible = true;
		LegendAlignmentHorizontal alignmentHorizontal = LegendAlignmentHorizontal.RightOutside;
		LegendAlignmentVertical alignmentVertical = LegendAlignmentVertical.Top;
		LegendDirection direction = LegendDirection.TopToBottom;
		int spacingHorizontal = spacingHorizontalDefault;
		int spacingVertical = spacingVerticalDefault;
		bool markerVisible = true;
		Size markerSize = markerSizeDefault;
		Font font = fontDefault;
		Color textColor = Color.Empty;
		Color backColor = Color.Empty;
		bool antialiasing = true;
		RectangleFillStyle fillStyle;
		BackgroundImage backImage;
		RectangularBorder border;
		Shadow shadow;
		LegendItemCollection items = new LegendItemCollection();
		HitTestState hitTestState = new HitTestState();

		/// <summary>
		/// Resolved from the chart's actual appearance on every access, so a change of appearance
		/// shows up without resetting anything here.
		/// </summary>
		LegendAppearance Appearance { get { return CommonUtils.GetActualAppearance(this).LegendAppearance; } }
		internal Chart Chart { get { return CommonUtils.GetChart(this); } }
		internal LegendItemCollection Items { get { return items; } }
		/// <summary>
		/// True for the two outside horizontal places, where the legend's width is taken from the
		/// diagram.
		/// </summary>
		internal bool ExternalAlignmentH {
			get { return alignmentHorizontal == LegendAlignmentHorizontal.LeftOutside || alignmentHorizontal == LegendAlignmentHorizontal.RightOutside; }
		}
		internal bool ExternalAlignmentV {
			get { return alignmentVertical == LegendAlignmentVertical.TopOutside || alignmentVertical == LegendAlignmentVertical.BottomOutside; }
		}
		internal Color ActualBackColor { get { return backColor.IsEmpty ? Appearance.BackColor : backColor; } }
		/// <summary>
		/// The appearance's fill is used whenever this fill style is left at FillMode.Empty, so any
		/// other mode overrides it.
		/// </summary>
		internal RectangleFillStyle ActualFillStyle { get { return fillStyle.FillMode != FillMode.Empty ? fillStyle : Appearance.FillStyle; } }
		internal Color BorderColorFromAppearance { get { return Appearance.BorderColor; } }

		[Category("Behavior")]
		[Description("Gets or sets whether the legend is shown.")]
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
		[Category("Layout")]
		[Description("Gets or sets the legend's horizontal place; the outside ones take room from the diagram.")]
		[DefaultValue(LegendAlignmentHorizontal.RightOutside)]
		public LegendAlignmentHorizontal AlignmentHorizontal {
			get { return alignmentHorizontal; }
			set {
				if(value == alignmentHorizontal)
					return;
				Changing();
				alignmentHorizontal = value;
				Changed();
			}
		}
		[Category("Layout")]
		[Description("Gets or sets the legend's vertical place; the outside ones take room from the diagram.")]
		[DefaultValue(LegendAlignmentVertical.Top)]
		public LegendAlignmentVertical AlignmentVertical {
			get { return alignmentVertical; }
			set {
				if(value == alignmentVertical)
					return;
				Changing();
				alignmentVertical = value;
				Changed();
			}
		}
		[Category("Layout")]
		[Description("Gets or sets the order in which the legend lays out its items.")]
		[DefaultValue(LegendDirection.TopToBottom)]
		public LegendDirection Direction {
			get { return direction; }
			set {
				if(value == direction)
					return;
				Changing();
				direction = value;
				Changed();
			}
		}
		[Category("Layout")]
		[Description("Gets or sets the horizontal spacing between the legend's items, in pixels.")]
		[DefaultValue(spacingHorizontalDefault)]
		public int SpacingHorizontal {
			get { return spacingHorizontal; }
			set {
				if(value == spacingHorizontal)
					return;
				Changing();
				// Negative values are clamped to 0, but the equality check runs before the clamp;
				// setting -3 when the spacing is already 0 still raises Changing and Changed.
				spacingHorizontal = value < 0 ? 0 : value;
				Changed();
			}
		}
		[Category("Layout")]
		[Description("Gets or sets the vertical spacing between the legend's items, in pixels.")]
		[DefaultValue(spacingVerticalDefault)]
		public int SpacingVertical {
			get { return spacingVertical; }
			set {
				if(value == spacingVertical)
					return;
				Changing();
				spacingVertical = value < 0 ? 0 : value;
				Changed();
			}
		}
		[Category("Appearance")]
		[Description("Gets or sets whether each item shows its marker.")]
		[DefaultValue(true)]
		public bool MarkerVisible {
			get { return markerVisible; }
			set {
				if(value == markerVisible)
					return;
				Changing();
				markerVisible = value;
				Changed();
			}
		}
		[Category("Appearance")]
		[Description("Gets or sets the size of the items' markers.")]
		public Size MarkerSize {
			get { return markerSize; }
			set {
				if(value == markerSize)
					return;
				Changing();
				markerSize = value;
				Changed();
			}
		}
		[Category("Appearance")]
		[Description("Gets or sets the font of the legend's items.")]
		public Font Font {
			get { return font; }
			set {
				// A null font is ignored rather than stored, and an equal font keeps the current
				// reference.
				if(value == null || value.Equals(font))
					return;
				Changing();
				font = value;
				Changed();
			}
		}
		[Category("Appearance")]
		[Description("Gets or sets the items' text color; empty takes the appearance's.")]
		public Color TextColor {
			// The getter returns the appearance's color when none is set, so reading the value and
			// writing it back stores it as an explicit color. BackColor works differently: its
			// getter returns the stored value and leaves the fallback to ActualBackColor.
			get { return textColor.IsEmpty ? Appearance.TextColor : textColor; }
			set {
				if(value == textColor)
					return;
				Changing();
				textColor = value;
				Changed();
			}
		}
		[Category("Appearance")]
		[Description("Gets or sets the legend's background color; empty takes the appearance's.")]
		public Color BackColor {
			get { return backColor; }
			set {
				if(value == backColor)
					return;
				Changing();
				backColor = value;
				Changed();
			}
		}
		[Category("Appearance")]
		[Description("Gets or sets whether the items' text is antialiased.")]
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
		[Category("Appearance")]
		[Description("Gets the legend's background fill style.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public RectangleFillStyle FillStyle { get { return fillStyle; } }
		[Category("Appearance")]
		[Description("Gets the legend's background image settings.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public BackgroundImage BackImage { get { return backImage; } }
		[Category("Appearance")]
		[Description("Gets the legend's border settings.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public RectangularBorder Border { get { return border; } }
		[Category("Appearance")]
		[Description("Gets the legend's shadow settings.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public Shadow Shadow { get { return shadow; } }

		internal Legend(ChartElement owner) : base(owner) {
			fillStyle = new RectangleFillStyle(this);
			backImage = new BackgroundImage(this);
			border = new OutsideRectangularBorder(this, true, Color.Empty);
			shadow = new Shadow(this);
		}

		bool ShouldSerializeMarkerSize() { return markerSize != markerSizeDefault; }
		/// <summary>
		/// Fonts are compared by value, so a different font object equal to the default is not
		/// serialized.
		/// </summary>
		bool ShouldSerializeFont() { return !fontDefault.Equals(font); }
		bool ShouldSerializeTextColor() { return !textColor.IsEmpty; }
		bool ShouldSerializeBackColor() { return !backColor.IsEmpty; }

		/// <summary>
		/// An outside alignment takes the legend's whole size from that side of the diagram; a
		/// legend outside on both axes takes it from both, so it sits in the freed corner.
		/// </summary>
		internal Rectangle ModifyDiagramBounds(Graphics gr, Rectangle bounds) {
			// Each call builds a new LegendViewData and measures with the given Graphics, so the
			// result follows the current font and items.
			LegendViewData viewData = new LegendViewData(this);
			// When Calculate returns false, the diagram bounds are returned unchanged.
			if(!viewData.Calculate(gr))
				return bounds;
			Size size = viewData.TotalSize;
			if(alignmentHorizontal == LegendAlignmentHorizontal.LeftOutside)
				bounds.X += size.Width;
			if(ExternalAlignmentH)
				bounds.Width -= size.Width;
			if(alignmentVertical == LegendAlignmentVertical.TopOutside)
				bounds.Y += size.Height;
			// Vertical works the same way, with TopOutside shifting Y; the inside places leave the
			// bounds as they are.
			if(ExternalAlignmentV)
				bounds.Height -= size.Height;
			return bounds;
		}
		/// <summary>
		/// Inside alignments place the legend in the diagram's plot area (its mapping bounds).
		/// </summary>
		internal void DrawContent(Graphics gr, Diagram diagram) {
			LegendViewData viewData = new LegendViewData(this);
			// The items are measured again here rather than reusing ModifyDiagramBounds' result,
			// so a legend that reports nothing to show draws nothing.
			if(!viewData.Calculate(gr))
				return;
			IPointTarget target = diagram as IPointTarget;
			Rectangle diagramBounds = diagram.Bounds;
			// A diagram that is not an IPointTarget passes its whole bounds twice, so the inside
			// places then use the full diagram.
			new LegendViewInfo(this, diagramBounds, target != null ? target.Bounds : diagramBounds).CalculateAndDraw(gr, viewData);
		}

		object IHitTest.Object { get { return this; } }
		HitTestState IHitTest.State { get { return hitTestState; } }
		/// <summary>
		/// The test is left entirely to prms.Contains; the legend adds no check of its own.
		/// </summary>
		bool IHitTest.HitTest(Point pt, HitTestParams prms) { return prms.Contains(pt); }

		protected override ChartElement CreateObjectForClone() {
			return new Legend(null);
		}
		public override void Assign(ChartElement obj) {
			base.Assign(obj);
			Legend legend = obj as Legend;
			if(legend == null)
				return;
			// Every setting is copied without Changing and Changed; the items and the hit-test
			// state are not copied.
			visible = legend.visible;
			alignmentHorizontal = legend.alignmentHorizontal;
			alignmentVertical = legend.alignmentVertical;
			direction = legend.direction;
			spacingHorizontal = legend.spacingHorizontal;
			spacingVertical = legend.spacingVertical;
			markerVisible = legend.markerVisible;
			markerSize = legend.markerSize;
			// The font reference is shared with the source, not cloned.
			font = legend.font;
			textColor = legend.textColor;
			backColor = legend.backColor;
			antialiasing = legend.antialiasing;
			fillStyle.Assign(legend.fillStyle);
			backImage.Assign(legend.backImage);
			border.Assign(legend.border);
			shadow.Assign(legend.shadow);
		}
	}
}
