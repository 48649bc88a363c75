/*
 * Derives the colours series views draw with and keeps the settings behind them. A colour set by
 * hand wins; otherwise the view takes the palette entry at the series' position in the chart's
 * Series list, or at the point index when ActualColorEach is true. A view outside a chart uses the
 * default appearance's palette and series index 0. Subclasses supply the view info, the label and
 * the diagram type, and can raise PointDimension for points with several values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using DevExpress.XtraCharts.Native;

namespace DevExpress.XtraCharts {
	/// <summary>
	/// How a series is drawn. Its Owner is the series; colours come from the chart's palette by the
	/// series' index unless Color is set.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public abstract class SeriesViewBase : ChartElement {
		/// <summary>
		/// Static and shared by every view; it is read only when the view has no chart.
		/// </summary>
		static readonly PaletteRepository defaultPalettes = new PaletteRepository();
		Color color = Color.Empty;
		bool colorEach;
		SimpleSeriesLabelViewInfo[] labelViewInfos = new SimpleSeriesLabelViewInfo[0];

		protected SeriesViewBase() {
		}

		[Category("Appearance"), Description("Gets or sets the series colour; empty takes the palette's colour.")]
		public Color Color {
			get { return color; }
			set {
				// Setting the same value returns early, so Changing and Changed are raised only on
				// a real change.
				if(value == color)
					return;
				Changing();
				color = value;
				Changed();
			}
		}
		[Category("Appearance"), RefreshProperties(RefreshProperties.All)]
		[Description("Gets or sets whether each point takes its own colour from the palette.")]
		public bool ColorEach {
			get { return colorEach; }
			set {
				if(value == colorEach)
					return;
				Changing();
				colorEach = value;
				Changed();
			}
		}
		internal Series Series { get { return Owner as Series; } }
		internal Chart Chart { get { return CommonUtils.GetChart(this); } }
		internal HitTestController HitTestController {
			get {
				Chart chart = Chart;
				return chart != null ? chart.HitTestController : null;
			}
		}
		internal SimpleSeriesLabelViewInfo[] LabelViewInfos { get { return labelViewInfos; } }
		/// <summary>
		/// The view info of the current draw pass, whose draw options carry the custom-draw changes.
		/// </summary>
		internal SeriesViewInfoBase ViewInfo { get; set; }
		internal virtual int PointDimension { get { return 1; } }
		internal abstract Type DiagramType { get; }
		internal virtual bool ActualColorEach { get { return colorEach; } }
		internal Color ActualColor { get { return color.IsEmpty ? Palette[SeriesIndex].Color : color; } }
		Palette Palette {
			get {
				Chart chart = Chart;
				return chart != null ? chart.ActualPalette : defaultPalettes[AppearanceRepository.DefaultAppearance.PaletteName];
			}
		}
		int SeriesIndex {
			get {
				Chart chart = Chart;
				// The palette indexer wraps negative indices, so with 5 entries an index of -1
				// gives entry 4.
				return chart != null ? chart.Series.IndexOf(Series) : 0;
			}
		}

		protected internal abstract SeriesViewInfoBase CreateSeriesViewInfo();
		protected internal abstract SimpleSeriesLabel CreateSeriesLabel();
		internal Color GetPointColor(int index) {
			return ActualColorEach ? Palette[index].Color : ActualColor;
		}
		/// <summary>
		/// The gradient partner: the palette's, or for a colour set by hand the same hue at two
		/// thirds of its brightness.
		/// </summary>
		internal Color GetPointColor2(int index) {
			if(ActualColorEach || color.IsEmpty)
				return Palette[ActualColorEach ? index : SeriesIndex].Color2;
			// Alpha is kept, and integer division truncates: (255, 90, 150, 31) becomes (255, 60,
			// 100, 20).
			return Color.FromArgb(color.A, color.R * 2 / 3, color.G * 2 / 3, color.B * 2 / 3);
		}
		internal void SetLabelViewInfos(SimpleSeriesLabelViewInfo[] labelViewInfos) {
			this.labelViewInfos = labelViewInfos;
		}
		/// <summary>
		/// pointIndex -1 draws the series colour.
		/// </summary>
		internal virtual void DrawLegendMarker(Graphics gr, Rectangle bounds, int pointIndex) {
			Color markerColor = pointIndex < 0 ? ActualColor : GetPointColor(pointIndex);
			using(Brush brush = new SolidBrush(markerColor))
				gr.FillRectangle(brush, bounds);
			// The outline mixes translucent black into the marker colour; width and height less 1
			// keep the pen inside bounds, since DrawRectangle covers one pixel past the right and
			// bottom.
			using(Pen pen = new Pen(HitTestColors.MixColors(Color.FromArgb(100, 0, 0, 0), markerColor)))
				gr.DrawRectangle(pen, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
		}
		internal virtual void GetValueRange(out double min, out double max) {
			// The extremes start inverted, so with no points min stays above max and the check
			// below sets both to 0.
			min = double.MaxValue;
			max = double.MinValue;
			foreach(SeriesPoint point in Series.ActualPoints)
				for(int i = 0; i < PointDimension; i++) {
					min = Math.Min(min, point[i]);
					max = Math.Max(max, point[i]);
				}
			if(min > max)
				min = max = 0;
		}
		internal virtual string GetPointText(int pointIndex) {
			SeriesPoint point = Series.ActualPoints[pointIndex];
			string[] texts = new string[PointDimension];
			for(int i = 0; i < texts.Length; i++)
				texts[i] = point[i].ToString(CultureInfo.CurrentCulture);
			return string.Join(", ", texts);
		}
		/// <summary>
		/// Read by reflection (SortingKeyConverter) for the names of the point values.
		/// </summary>
		protected virtual string GetValueCaption(int index) {
			return "Value";
		}
		/// <summary>
		/// The designer serializes Color only when one is set, and ColorEach only when true.
		/// </summary>
		bool ShouldSerializeColor() { return !color.IsEmpty; }
		bool ShouldSerializeColorEach() { return colorEach; }
		public override void Assign(ChartElement obj) {
			base.Assign(obj);
			SeriesViewBase view = obj as SeriesViewBase;
			if(view == null)
				return;
			// The fields are copied directly, so Assign raises no Changing or Changed.
			color = view.color;
			colorEach = view.colorEach;
		}
	}
}
