/*
 * Draws a series as point markers on an XYDiagram, pairing the view with a PointSeriesLabel and a
 * PointSeriesViewInfo. The marker settings and shadow are owned children created in the
 * constructor. At draw time, marker colours and borders are read per point index from the view
 * info's draw options rather than from PointMarkerOptions. For that reason ViewInfo must be built
 * before the marker getters run.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;
using DevExpress.XtraCharts.Native;

namespace DevExpress.XtraCharts {
	/// <summary>
	/// Markers at the points. While drawing, marker colours and borders come from the draw
	/// options of the current pass, so custom-draw handlers reach the pixels.
	/// </summary>
	public class PointSeriesView : SeriesViewBase {
		SimpleMarker pointMarkerOptions;
		Shadow shadow;

		public PointSeriesView() {
			// CreateMarker is virtual and is called from this constructor, so an override runs
			// before any derived constructor body.
			pointMarkerOptions = CreateMarker();
			shadow = new Shadow(this);
		}

		[Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets the settings of the point markers.")]
		public SimpleMarker PointMarkerOptions { get { return pointMarkerOptions; } }
		[Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets the shadow settings.")]
		public Shadow Shadow { get { return shadow; } }
		/// <summary>
		/// The cast holds because SeriesBase builds the series label from CreateSeriesLabel, which
		/// returns a PointSeriesLabel here.
		/// </summary>
		internal PointSeriesLabel Label { get { return (PointSeriesLabel)Series.Label; } }
		internal override Type DiagramType { get { return typeof(XYDiagram); } }

		protected virtual SimpleMarker CreateMarker() {
			return new SimpleMarker(this);
		}
		protected internal override SeriesViewInfoBase CreateSeriesViewInfo() {
			return new PointSeriesViewInfo(this);
		}
		protected internal override SimpleSeriesLabel CreateSeriesLabel() {
			return new PointSeriesLabel();
		}
		PointDrawOptions GetDrawOptions(int index) {
			// Needs ViewInfo, which Series.DrawContent creates in the shadow call of a pass; the
			// cast expects that view info to hand back PointDrawOptions.
			return (PointDrawOptions)ViewInfo.GetDrawOptions(index);
		}
		internal Color GetMarkerSelfColor(int index) {
			return GetDrawOptions(index).Color;
		}
		internal Color GetMarkerDrawColor(int index) {
			return GetMarkerSelfColor(index);
		}
		/// <summary>
		/// Null when the marker has no border; an empty border colour is the marker colour darkened.
		/// </summary>
		internal Pen GetMarkerBorderPen(int index) {
			SimpleMarker marker = GetDrawOptions(index).Marker;
			if(!marker.BorderVisible)
				return null;
			// Black at alpha 100 is mixed with the marker's draw colour; the exact blend is
			// decided by HitTestColors.MixColors.
			Color color = marker.BorderColor.IsEmpty ? HitTestColors.MixColors(Color.FromArgb(100, 0, 0, 0), GetMarkerDrawColor(index)) : marker.BorderColor;
			// A new 1-pixel pen is made on each call, and the caller is left to dispose it.
			return new Pen(color, 1);
		}
		bool ShouldSerializePointMarkerOptions() { return pointMarkerOptions.ShouldSerialize(); }
		bool ShouldSerializeShadow() { return shadow.ShouldSerialize(); }
		protected override ChartElement CreateObjectForClone() {
			return new PointSeriesView();
		}
		public override void Assign(ChartElement obj) {
			base.Assign(obj);
			PointSeriesView view = obj as PointSeriesView;
			if(view == null)
				return;
			pointMarkerOptions.Assign(view.pointMarkerOptions);
			shadow.Assign(view.shadow);
		}
	}
}
