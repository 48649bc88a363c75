/*
 * A data series with its name, points, argument scale, sorting key and data filter; the view and
 * label are kept by SeriesBase. The constructor builds the owned children first and the view last,
 * and each setter notifies through Changing and Changed. Drawing runs in passes driven by the
 * diagram. DrawContent with drawShadow true rebuilds the view info, and the content, label and
 * bounds methods then read the view's layout. The series also acts as its own hit-test target and
 * legend item.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraCharts.Native;

namespace DevExpress.XtraCharts {
	public class Series : SeriesBase, IHitTest, ILegendItem {
		string name;
		SeriesPointCollection points;
		PointScale pointScale;
		bool visible = true;
		bool showInLegend = true;
		string legendText = string.Empty;
		ScaleType? argumentScaleType;
		SortingKey sortingKey = SortingKey.Argument;
		DataFilter dataFilter;
		HitTestState hitTestState = new HitTestState();

		/// <summary>
		/// Defaults to an unnamed Bar series.
		/// </summary>
		public Series() : this(string.Empty, ViewType.Bar) {
		}
		public Series(string name, ViewType viewType) {
			// A null name is stored as empty, both here and in the setter.
			this.name = name ?? string.Empty;
			points = new SeriesPointCollection(this);
			pointScale = new PointScale(this);
			dataFilter = new DataFilter(this);
			SetView(CreateView(viewType));
		}

		[Category("Behavior"), Description("Gets or sets the name of the series.")]
		public string Name {
			get { return name; }
			set {
				if(value == null)
					value = string.Empty;
				if(value == name)
					return;
				Changing();
				name = value;
				Changed();
			}
		}
		[Category("Data"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Gets the points of the series.")]
		public SeriesPointCollection Points { get { return points; } }
		[Category("Behavior"), Description("Gets or sets whether the series is drawn.")]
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
		[Category("Behavior"), Description("Gets or sets whether the legend shows the series.")]
		public bool ShowInLegend {
			get { return showInLegend; }
			set {
				if(value == showInLegend)
					return;
				Changing();
				showInLegend = value;
				Changed();
			}
		}
		[Category("Behavior"), TypeConverter(typeof(Design.SeriesLegendTextConverter))]
		[Description("Gets or sets the legend text of the series; empty shows the name.")]
		public string LegendText {
			get { return legendText; }
			set {
				if(value == null)
					value = string.Empty;
				if(value == legendText)
					return;
				Changing();
				legendText = value;
				Changed();
			}
		}
		/// <summary>
		/// Taken from the first point's argument until it is set.
		/// </summary>
		[Category("Data"), Description("Gets or sets how the point arguments are placed on the X axis.")]
		public ScaleType ArgumentScaleType {
			get { return ScaleType; }
			set {
				// Compares against the stored nullable, not the resolved value. Setting
				// Qualitative on a series whose first point has a string argument still stores it,
				// which makes it explicit and serialized.
				if(argumentScaleType == value)
					return;
				Changing();
				argumentScaleType = value;
				Changed();
			}
		}
		[Category("Data"), TypeConverter(typeof(Design.SortingKeyConverter))]
		[Description("Gets or sets the key the points are sorted by.")]
		public SortingKey SortingKey {
			get { return sortingKey; }
			set {
				if(value == sortingKey)
					return;
				Changing();
				sortingKey = value;
				Changed();
			}
		}
		[Category("Data"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Gets the filter of the series' data rows.")]
		public DataFilter DataFilter { get { return dataFilter; } }
		internal new Chart Owner { get { return base.Owner; } }
		internal SeriesPointCollection ActualPoints { get { return points; } }
		internal PointScale PointScale { get { return pointScale; } }
		internal ScaleType ScaleType {
			get {
				if(argumentScaleType.HasValue)
					return argumentScaleType.Value;
				// Resolution order is the explicit value, then the first point's argument type,
				// then Numerical for a series with no points. For example, a first point built
				// with a DateTime gives DateTime.
				return points.Count > 0 ? points[0].ArgumentScaleType : ScaleType.Numerical;
			}
		}
		internal double MinValue {
			get {
				double min, max;
				// MinValue and MaxValue each ask the view for the whole range, so reading both
				// makes two calls.
				View.GetValueRange(out min, out max);
				return min;
			}
		}
		internal double MaxValue {
			get {
				double min, max;
				View.GetValueRange(out min, out max);
				return max;
			}
		}

		static SeriesViewBase CreateView(ViewType viewType) {
			switch(viewType) {
				case ViewType.Bar: return new SideBySideBarSeriesView();
				case ViewType.StackedBar: return new StackedBarSeriesView();
				case ViewType.FullStackedBar: return new FullStackedBarSeriesView();
				case ViewType.Point: return new PointSeriesView();
				case ViewType.Line: return new LineSeriesView();
				case ViewType.Pie: return new PieSeriesView();
				case ViewType.Stock: return new StockSeriesView();
				case ViewType.CandleStick: return new CandleStickSeriesView();
				// Any ViewType not listed above throws.
				default: throw new DefaultSwitchException();
			}
		}
		bool ShouldSerializeName() { return name.Length > 0; }
		bool ShouldSerializeVisible() { return !visible; }
		bool ShouldSerializeShowInLegend() { return !showInLegend; }
		bool ShouldSerializeLegendText() { return legendText.Length > 0; }
		bool ShouldSerializeArgumentScaleType() { return argumentScaleType.HasValue; }
		/// <summary>
		/// Clears the explicit scale so it is derived from the points again.
		/// </summary>
		void ResetArgumentScaleType() {
			Changing();
			argumentScaleType = null;
			Changed();
		}
		bool ShouldSerializeSortingKey() { return sortingKey != SortingKey.Argument; }
		bool ShouldSerializeDataFilter() { return dataFilter.ShouldSerialize(); }
		internal bool Contains(object obj) {
			// Matches the series itself, its current view, label or filter, or any point found by
			// the collection's Contains.
			return obj == this || obj == View || obj == Label || obj == dataFilter || (obj is SeriesPoint && points.Contains((SeriesPoint)obj));
		}
		/// <summary>
		/// The shadow call, which the diagrams make first in each pass, builds the view's view info
		/// (custom-draw events run in MainCalculate); the content call of the pass draws with it.
		/// </summary>
		internal void DrawContent(Graphics gr, IPointTarget target, bool drawShadow) {
			// Rebuilding replaces the previous view info, so draw options from an earlier pass are
			// discarded. A content call with no shadow call before it draws with whatever view
			// info the view already holds.
			if(drawShadow) {
				View.ViewInfo = View.CreateSeriesViewInfo();
				View.ViewInfo.MainCalculate(gr, target);
			}
			View.ViewInfo.Draw(gr, drawShadow);
		}
		internal void DrawLabelConnectors(Graphics gr, Rectangle bounds, IPointMapping mapping) {
			SeriesLabelEnumerator labels = new SeriesLabelEnumerator(View.LabelViewInfos, bounds);
			while(labels.MoveNext()) {
				// Only connector label view infos draw connectors; other label kinds are skipped.
				ConnectorSeriesLabelViewInfo info = labels.Current as ConnectorSeriesLabelViewInfo;
				if(info != null)
					info.CalculateAndDrawConnector(gr, mapping);
			}
		}
		internal void DrawLabelBodies(Graphics gr, Rectangle bounds, IPointMapping mapping) {
			SeriesLabelEnumerator labels = new SeriesLabelEnumerator(View.LabelViewInfos, bounds);
			while(labels.MoveNext())
				((SimpleSeriesLabelViewInfo)labels.Current).CalculateAndDraw(gr, mapping);
		}
		/// <summary>
		/// Only labels laid out in this pass count; a hidden label has no rectangle.
		/// </summary>
		internal void CalculateDiagramBoundsCorrection(RectangleCorrection rectCorrection, Rectangle bounds) {
			SeriesLabelEnumerator labels = new SeriesLabelEnumerator(View.LabelViewInfos, bounds);
			while(labels.MoveNext()) {
				SimpleSeriesLabelViewInfo info = (SimpleSeriesLabelViewInfo)labels.Current;
				if(GraphicUtils.CheckRectangle(info.BorderRect))
					info.CalculateDiagramBoundsCorrection(rectCorrection);
			}
		}

		object IHitTest.Object { get { return this; } }
		HitTestState IHitTest.State { get { return hitTestState; } }
		/// <summary>
		/// The hit region is decided by the params; the series only tests the point against it.
		/// </summary>
		bool IHitTest.HitTest(Point pt, HitTestParams prms) { return prms.Contains(pt); }

		/// <summary>
		/// Hidden series have no entries; with ColorEach each point is an entry named by its argument.
		/// </summary>
		int ILegendItem.Count {
			get {
				if(!visible || !showInLegend)
					return 0;
				// For example, five points with ColorEach give five entries; without ColorEach
				// they give one entry.
				return View.ActualColorEach ? points.Count : 1;
			}
		}
		string ILegendItem.GetLegendText(int index) {
			// With ColorEach, the text is the point's argument as a string. Otherwise it is
			// LegendText, falling back to the name when LegendText is empty.
			if(View.ActualColorEach)
				return points[index].Argument;
			return legendText.Length > 0 ? legendText : name;
		}
		void ILegendItem.DrawLegendMarker(Graphics gr, Rectangle bounds, int index) {
			// The point index is passed only with ColorEach, and -1 otherwise, matching the single
			// series entry.
			View.DrawLegendMarker(gr, bounds, View.ActualColorEach ? index : -1);
		}

		protected override ChartElement CreateObjectForClone() {
			return new Series();
		}
		public override void Assign(ChartElement obj) {
			base.Assign(obj);
			Series series = obj as Series;
			if(series == null)
				return;
			// Base Assign has already replaced the view with a clone of the source's. The fields
			// are then copied without notifications, while the filter and points are copied into
			// the existing instances.
			name = series.name;
			visible = series.visible;
			showInLegend = series.showInLegend;
			legendText = series.legendText;
			argumentScaleType = series.argumentScaleType;
			sortingKey = series.sortingKey;
			dataFilter.Assign(series.dataFilter);
			points.Assign(series.points);
		}
	}
}
