using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Web.UI;
using DevExpress.XtraCharts.Native;

namespace DevExpress.XtraCharts {
	[DesignerSerializer("DevExpress.XtraCharts.Design.ChartItemSerializer,DevExpress.XtraCharts.v6.1", "System.ComponentModel.Design.Serialization.CodeDomSerializer")]
	[TypeConverter(typeof(Design.CollectionItemTypeConverter))]
	public class ConstantLine : ChartElement, IHitTest, ILegendItem {
		string name;
		double axisValue;
		bool visible = true;
		bool showBehind = false;
		bool showInLegend = true;
		Color color = Color.Empty;
		LineStyle lineStyle;
		ConstantLineTitle title;
		HitTestState hitTestState = new HitTestState();

		internal Axis Axis { get { return (Axis)Owner; } }
		/// <summary>
		/// An empty Color falls back to the axis color of the current appearance.
		/// </summary>
		internal Color ActualColor { get { return color.IsEmpty ? CommonUtils.GetActualAppearance(this).XYDiagramAppearance.AxisAppearance.Color : color; } }
		/// <summary>
		/// The thickness comes only from the line style, so the highlight pen matches the line's
		/// width.
		/// </summary>
		internal int ActualThickness { get { return lineStyle.Thickness; } }

		[DefaultValue("")]
		[Description("Gets or sets the name of the constant line, shown in the legend and as the default title.")]
		[Category("Behavior")]
		public string Name {
			get { return name; }
			set {
				if (value == name)
					return;
				Changing();
				name = value;
				Changed();
			}
		}
		[DefaultValue(0.0)]
		[Description("Gets or sets the axis value at which the line is drawn.")]
		[Category("Behavior")]
		public double Value {
			get { return axisValue; }
			set {
				// NaN never equals itself, so setting NaN always raises Changing and Changed.
				if (value == axisValue)
					return;
				Changing();
				axisValue = value;
				Changed();
			}
		}
		[DefaultValue(true)]
		[Description("Gets or sets whether the constant line is visible.")]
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
		[DefaultValue(false)]
		[Description("Gets or sets whether the line is drawn behind the series.")]
		[Category("Behavior")]
		public bool ShowBehind {
			get { return showBehind; }
			set {
				if (value == showBehind)
					return;
				Changing();
				showBehind = value;
				Changed();
			}
		}
		[DefaultValue(true)]
		[Description("Gets or sets whether the constant line has an entry in the legend.")]
		[Category("Behavior")]
		public bool ShowInLegend {
			get { return showInLegend; }
			set {
				if (value == showInLegend)
					return;
				Changing();
				showInLegend = value;
				Changed();
			}
		}
		[Description("Gets or sets the color of the constant line.")]
		[Category("Appearance")]
		public Color Color {
			get { return color; }
			set {
				if (value == color)
					return;
				Changing();
				color = value;
				Changed();
			}
		}
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[Description("Gets the line style of the constant line.")]
		[Category("Appearance")]
		public LineStyle LineStyle { get { return lineStyle; } }
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[Description("Gets the title settings of the constant line.")]
		[Category("Elements")]
		public ConstantLineTitle Title { get { return title; } }

		/// <summary>
		/// An empty name matches the DefaultValue attribute on Name.
		/// </summary>
		public ConstantLine() : this("", 0) { }
		public ConstantLine(string name, double value) {
			this.name = name;
			axisValue = value;
			// The line style and title are created with this line as owner, so their changes are
			// reported through it.
			lineStyle = new LineStyle(this);
			title = new ConstantLineTitle(this);
		}

		bool ShouldSerializeColor() { return !color.IsEmpty; }
		bool ShouldSerializeLineStyle() { return lineStyle.ShouldSerialize(); }

		object IHitTest.Object { get { return this; } }
		HitTestState IHitTest.State { get { return hitTestState; } }
		bool IHitTest.HitTest(Point pt, HitTestParams prms) {
			return prms.Contains(pt);
		}

		/// <summary>
		/// A hidden line, or one with ShowInLegend off, has no legend entry. Otherwise it has
		/// exactly one.
		/// </summary>
		int ILegendItem.Count { get { return visible && showInLegend ? 1 : 0; } }
		/// <summary>
		/// The index is ignored because there is at most one entry.
		/// </summary>
		string ILegendItem.GetLegendText(int index) { return name; }
		void ILegendItem.DrawLegendMarker(Graphics gr, Rectangle bounds, int index) {
			// The marker runs across the middle of the bounds: a top of 10 and a height of 12 give
			// y = 16.
			int y = bounds.Top + bounds.Height / 2;
			lineStyle.DrawLine(gr, new Point(bounds.Left, y), new Point(bounds.Right, y), ActualColor);
		}

		internal void DrawBody(Graphics gr, Point p1, Point p2) {
			lineStyle.DrawLine(gr, p1, p2, ActualColor);
			// A state other than normal draws a hatch over the line with the same thickness.
			if (!hitTestState.Normal)
				using (Brush brush = hitTestState.HatchBrush)
				using (Pen pen = new Pen(brush, ActualThickness))
					gr.DrawLine(pen, p1, p2);
		}
		internal void DrawTitle(Graphics gr) {
			new ConstantLineTitleViewInfo(title).CalculateAndDraw(gr, axisValue);
		}
		/// <summary>
		/// A value outside the axis range is not drawn.
		/// </summary>
		internal void DrawContent(Graphics gr) {
			// Visible is not checked here; only the axis range decides whether the line is drawn.
			if (Axis.Range.ValueWithinRange(axisValue))
				new ConstantLineViewInfo(this).CalculateAndDraw(gr);
		}
		protected override ChartElement CreateObjectForClone() {
			return new ConstantLine();
		}
		public override void Assign(ChartElement obj) {
			base.Assign(obj);
			ConstantLine line = obj as ConstantLine;
			if (line == null)
				return;
			name = line.name;
			axisValue = line.axisValue;
			visible = line.visible;
			showBehind = line.showBehind;
			showInLegend = line.showInLegend;
			color = line.color;
			// Settings are copied into the existing line style and title, which keeps this line as
			// their owner.
			lineStyle.Assign(line.lineStyle);
			title.Assign(line.title);
		}
		public override string ToString() {
			// Returns the name as stored, which is null if null was passed to the constructor.
			return name;
		}
	}
}
