using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using DevExpress.Data.Native;

namespace DevExpress.XtraCharts.Native {
	/// <summary>
	/// The chart model that a container (a control, a caller's own class) owns: series, diagram,
	/// legend, titles and appearance. Draw paints it through ChartViewInfo.
	/// </summary>
	public class Chart : ChartElement, IHitTest {
		/// <summary>
		/// A diagram whose labels overflow asks for another pass with a smaller plot; this bounds
		/// the passes of one Draw call.
		/// </summary>
		const int maxDrawPasses = 10;

		IChartContainer container;
		SeriesCollection series;
		Diagram diagram;
		Legend legend;
		ChartTitleCollection titles;
		RectangularBorder border;
		RectangleFillStyle fillStyle;
		BackgroundImage backImage;
		Color backColor = Color.Empty;
		string appearanceName = string.Empty;
		string paletteName = string.Empty;
		object dataAdapter;
		object dataSource;
		AppearanceRepository appearanceRepository = new AppearanceRepository();
		PaletteRepository paletteRepository = new PaletteRepository();
		DateTimeOptions dateTimeOptions;
		DateTimeScale dtScale;
		QualitativeScale quScale;
		bool scalesValid;
		HitTestController hitTestController = new HitTestController();
		HitTestState hitTestState = new HitTestState();
		IHitTest selectedElement;
		ChartViewInfo viewInfo;
		Rectangle bounds;

		internal event EventHandler ChartChanged;

		public Chart(IChartContainer container) {
			this.container = container;
			series = new SeriesCollection(this);
			legend = new Legend(this);
			titles = new ChartTitleCollection(this);
			border = new InsideRectangularBorder(this, true, Color.Empty);
			fillStyle = new RectangleFillStyle(this);
			backImage = new BackgroundImage(this);
			dateTimeOptions = new DateTimeOptions(this);
		}

		[Description("Gets the chart's collection of series.")]
		[Category("Data")]
		public SeriesCollection Series { get { return series; } }
		/// <summary>
		/// The diagram fits the first series' view: a pie needs a simple diagram, the other views an
		/// XY diagram. A diagram of another kind is replaced.
		/// </summary>
		[Description("Gets the chart's diagram.")]
		[Category("Elements")]
		public Diagram Diagram {
			get {
				Type type = series.Count > 0 ? series[0].View.DiagramType : typeof(XYDiagram);
				if(diagram == null || diagram.GetType() != type) {
					diagram = (Diagram)Activator.CreateInstance(type);
					diagram.Owner = this;
				}
				return diagram;
			}
		}
		[Description("Gets the chart's legend.")]
		[Category("Elements")]
		public Legend Legend { get { return legend; } }
		[Description("Gets the chart's titles.")]
		[Category("Elements")]
		public ChartTitleCollection Titles { get { return titles; } }
		[Description("Gets the chart's border settings.")]
		[Category("Appearance")]
		public RectangularBorder Border { get { return border; } }
		[Description("Gets the chart's background fill style.")]
		[Category("Appearance")]
		public RectangleFillStyle FillStyle { get { return fillStyle; } }
		[Description("Gets the chart's background image settings.")]
		[Category("Appearance")]
		public BackgroundImage BackImage { get { return backImage; } }
		/// <summary>
		/// An empty color falls back to the appearance.
		/// </summary>
		[Description("Gets or sets the chart's background color.")]
		[Category("Appearance")]
		public Color BackColor {
			get { return backColor.IsEmpty ? ActualAppearance.ChartAppearance.BackColor : backColor; }
			set {
				Changing();
				backColor = value;
				Changed();
			}
		}
		[Description("Gets or sets the name of the appearance the chart's elements fall back to.")]
		[Category("Appearance")]
		public string AppearanceName {
			get { return ActualAppearance.Name; }
			set {
				if(value == appearanceName)
					return;
				Changing();
				appearanceName = value;
				Changed();
			}
		}
		[Description("Gets or sets the name of the palette that colours the series; empty takes the appearance's palette.")]
		[Category("Appearance")]
		public string PaletteName {
			get { return paletteName; }
			set {
				if(value == paletteName)
					return;
				Changing();
				paletteName = value;
				Changed();
			}
		}
		[Description("Gets or sets the data adapter that fills the chart's data source.")]
		[Category("Data")]
		[TypeConverter("DevExpress.XtraCharts.Design.DataAdapterTypeConverter,DevExpress.XtraCharts.v6.1")]
		public object DataAdapter {
			get { return dataAdapter; }
			set {
				Changing();
				dataAdapter = value;
				Changed();
			}
		}
		internal object DataSource { get { return dataSource; } }
		internal IChartContainer Container { get { return container; } }
		internal HitTestController HitTestController { get { return hitTestController; } }
		internal DateTimeOptions DateTimeOptions { get { return dateTimeOptions; } }
		internal DateTimeScale DtScale { get { UpdateScales(); return dtScale; } }
		internal QualitativeScale QuScale { get { UpdateScales(); return quScale; } }
		internal AppearanceRepository AppearanceRepository { get { return appearanceRepository; } }
		internal RootAppearance ActualAppearance {
			get {
				RootAppearance appearance = appearanceRepository[appearanceName];
				return appearance != null ? appearance : AppearanceRepository.DefaultAppearance;
			}
		}
		internal Palette ActualPalette {
			get {
				Palette palette = paletteRepository[paletteName];
				return palette != null ? palette : paletteRepository[ActualAppearance.PaletteName];
			}
		}
		internal Color BorderColorFromAppearance { get { return ActualAppearance.ChartAppearance.BorderColor; } }
		/// <summary>
		/// The series the diagram shows: visible ones with points whose view fits the diagram.
		/// </summary>
		internal Series[] ActualSeries {
			get {
				Type type = Diagram.GetType();
				System.Collections.ArrayList list = new System.Collections.ArrayList();
				foreach(Series item in series)
					if(item.Visible && item.ActualPoints.Count > 0 && item.View.DiagramType == type)
						list.Add(item);
				return (Series[])list.ToArray(typeof(Series));
			}
		}

		bool ShouldSerializeBackColor() { return !backColor.IsEmpty; }
		bool ShouldSerializeAppearanceName() { return !string.IsNullOrEmpty(appearanceName); }
		bool ShouldSerializePaletteName() { return !string.IsNullOrEmpty(paletteName); }

		/// <summary>
		/// The argument scales follow the first actual series: a date-time or qualitative one
		/// builds its scale from the arguments of all actual series; otherwise both stay null.
		/// </summary>
		void UpdateScales() {
			if(scalesValid)
				return;
			scalesValid = true;
			dtScale = null;
			quScale = null;
			Series[] actualSeries = ActualSeries;
			if(actualSeries.Length == 0)
				return;
			if(actualSeries[0].ScaleType == ScaleType.DateTime) {
				dtScale = new DateTimeScale(this);
				dtScale.Update(actualSeries);
			}
			else if(actualSeries[0].ScaleType == ScaleType.Qualitative) {
				quScale = new QualitativeScale();
				quScale.Update(actualSeries);
			}
		}
		internal override void OnChanged() {
			scalesValid = false;
			if(ChartChanged != null)
				ChartChanged(this, EventArgs.Empty);
		}
		/// <summary>
		/// Paints the chart into bounds. Hit areas and legend items are gathered anew on every
		/// pass, and a pass that reports an overflow is followed by another one.
		/// </summary>
		public void Draw(Graphics gr, Rectangle bounds) {
			scalesValid = false;
			this.bounds = bounds;
			for(int pass = 0; pass < maxDrawPasses; pass++) {
				hitTestController.Clear();
				legend.Items.Clear();
				legend.Items.Register(series);
				Diagram.RegisterLegendItems(legend);
				viewInfo = new ChartViewInfo(this);
				if(!viewInfo.CalculateAndDraw(gr, bounds))
					break;
			}
		}
		internal bool DrawDiagram(Graphics gr) {
			return Diagram.DrawContent(ActualSeries, gr, viewInfo.DiagramBounds, bounds);
		}
		/// <summary>
		/// Marks the element as selected, so it is drawn with the hatch on the next draw; the
		/// previous selection is cleared, and null clears it only.
		/// </summary>
		internal void SelectHitElement(IHitTest element) {
			if(selectedElement != null)
				selectedElement.State.Select = false;
			selectedElement = element;
			if(element != null)
				element.State.Select = true;
			Changed();
		}
		internal void FillDataSource() {
			IDataAdapter adapter = BindingHelper.ConvertToIDataAdapter(dataAdapter);
			if(adapter == null)
				return;
			DataSet dataSet = new DataSet();
			adapter.Fill(dataSet);
			dataSource = dataSet;
			Changed();
		}

		object IHitTest.Object { get { return this; } }
		HitTestState IHitTest.State { get { return hitTestState; } }
		bool IHitTest.HitTest(Point pt, HitTestParams prms) { return prms.Contains(pt); }

		protected override ChartElement CreateObjectForClone() {
			return new Chart(container);
		}
		/// <summary>
		/// Copies the series, the diagram and every setting into this chart; the container stays.
		/// </summary>
		public override void Assign(ChartElement obj) {
			base.Assign(obj);
			Chart chart = obj as Chart;
			if(chart == null)
				return;
			series.Assign(chart.series);
			Diagram.Assign(chart.Diagram);
			legend.Assign(chart.legend);
			titles.Assign(chart.titles);
			border.Assign(chart.border);
			fillStyle.Assign(chart.fillStyle);
			backImage.Assign(chart.backImage);
			dateTimeOptions.Assign(chart.dateTimeOptions);
			backColor = chart.backColor;
			appearanceName = chart.appearanceName;
			paletteName = chart.paletteName;
			dataAdapter = chart.dataAdapter;
			dataSource = chart.dataSource;
			Changed();
		}
		protected override void Dispose(bool disposing) {
			if(disposing && !IsDisposed) {
				fillStyle.Dispose();
				backImage.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
