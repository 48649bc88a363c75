/*
 * Lays out and paints point and line series. MainCalculate is the entry point: it builds series
 * draw options, raises the series custom-draw event, clones those options once per point
 * (recoloring each when ActualColorEach is set), raises the per-point event, and then runs the
 * view-specific Calculate. Point views place a marker and label per point; line views also sort
 * points by argument, then value, and join neighbours with segments. Draw registers a hit region
 * and paints either shadows or content, using the options and layouts that MainCalculate produced.
 */
using System;
using System.Collections;
using System.Drawing;
using DevExpress.XtraCharts;
using System.Diagnostics;

namespace DevExpress.XtraCharts.Native {
	public abstract class SeriesViewInfoBase {
		SeriesViewBase view;
		DrawOptions seriesDrawOptions;
		/// <summary>
		/// Entry i belongs to View.Series.ActualPoints[i].
		/// </summary>
		DrawOptions[] seriesPointDrawOptions;

		protected abstract DrawOptions CreateSeriesDrawOptions();
		protected abstract void Calculate(Graphics gr, IPointTarget target);

		protected SeriesViewBase View { get { return view; } }
		public DrawOptions SeriesDrawOptions { get { return seriesDrawOptions; } }
		public DrawOptions[] SeriesPointDrawOptions { get { return seriesPointDrawOptions; } }

		public SeriesViewInfoBase(SeriesViewBase view) {
			this.view = view;
		}
		/// <summary>
		/// The handler gets the stored series options object itself, so its changes are what
		/// CreateSeriesPointDrawOptions later clones into every point.
		/// </summary>
		void RaiseCustomDrawSeries() {
			CustomDrawSeriesEventArgs args = new CustomDrawSeriesEventArgs(View.Series, seriesDrawOptions);
			View.Chart.Container.OnCustomDrawSeries(args);
		}
		void RaiseCustomDrawSeriesPoint() {
			for(int i = 0; i < seriesPointDrawOptions.Length; i++) {
				CustomDrawSeriesPointEventArgs args = 
					new CustomDrawSeriesPointEventArgs(View.Series.ActualPoints[i], View.Series, seriesPointDrawOptions[i]);
				View.Chart.Container.OnCustomDrawSeriesPoint(args);
			}
		}
		/// <summary>
		/// For example, with three points and ActualColorEach set, each point gets a clone whose
		/// color becomes GetPointColor(0), (1) or (2); without it all three keep the series color,
		/// including any color a series handler set.
		/// </summary>
		void CreateSeriesPointDrawOptions() {
			int count = View.Series.ActualPoints.Count;
			seriesPointDrawOptions = new DrawOptions[count];
			for(int i = 0; i < count; i++) {
				seriesPointDrawOptions[i] = (DrawOptions)seriesDrawOptions.Clone();
				if(View.ActualColorEach)
					seriesPointDrawOptions[i].Color = View.GetPointColor(i);
			}
		}
		/// <summary>
		/// Order matters: the series event runs before cloning so its edits reach every point, and
		/// the point event runs after so per-point edits apply on top of them.
		/// </summary>
		void CalculateDrawOptions() {
			seriesDrawOptions = CreateSeriesDrawOptions();
			RaiseCustomDrawSeries();
			CreateSeriesPointDrawOptions();
			RaiseCustomDrawSeriesPoint();
		}
		/// <summary>
		/// These asserts only run in debug builds.
		/// </summary>
		protected void RegisterInHitTestController(Region rgn) {
			Debug.Assert(!(view == null), "View can't be null!");
			Debug.Assert(!(view.Series == null), "Series can't be null!");

			HitTestParams hitParams = new HitTestParams(view.Series, rgn);
			view.HitTestController.Register(hitParams);
		}
		protected void RegisterInHitTestController(Rectangle rect) {
			RegisterInHitTestController(new Region(rect));
		}
		public void MainCalculate(Graphics gr, IPointTarget target) {
			CalculateDrawOptions();
			Calculate(gr, target);
		}
		/// <summary>
		/// Any negative index returns the series options; other indexes select a point's options,
		/// and an index past the end throws IndexOutOfRangeException.
		/// </summary>
		public DrawOptions GetDrawOptions(int index) {
			if(seriesDrawOptions == null || seriesPointDrawOptions == null)
				throw new NullReferenceException("draw options not calculated");
			return index < 0 ? seriesDrawOptions : seriesPointDrawOptions[index];
		}
		public abstract void Draw(Graphics gr, Boolean drawShadow);
	}
	public abstract class XYSeriesViewInfoBase : SeriesViewInfoBase {
		protected abstract void Calculate(IPointMapping mapping);

		public XYSeriesViewInfoBase(SeriesViewBase view) : base(view) {}
		/// <summary>
		/// XY views require the target to be an IPointMapping; any other target makes this cast
		/// throw.
		/// </summary>
		protected override void Calculate(Graphics gr, IPointTarget target) {
			Calculate((IPointMapping)target);
		}
	}
	public class PointSeriesViewInfo : XYSeriesViewInfoBase {
		/// <summary>
		/// Starts empty, so painting or hit-region building before Calculate has nothing to
		/// iterate.
		/// </summary>
		PointViewInfo[] pointViewInfos = new PointViewInfo[0];

		public PointSeriesView View { get { return (PointSeriesView)base.View; } }
		public PointViewInfo[] PointViewInfos { get { return pointViewInfos; } }		

		public PointSeriesViewInfo(PointSeriesView view) : base(view) {}

		void CreateSeriesLabelViewInfos(IPointMapping mapping) {
			SimpleSeriesLabelViewInfo[] viewInfos = new SimpleSeriesLabelViewInfo[pointViewInfos.Length];
			// Labels are stored by info.Index, not by position in pointViewInfos.
			foreach(PointViewInfo info in pointViewInfos)
				viewInfos[info.Index] = CreateSeriesLabelViewInfo(info);
			View.SetLabelViewInfos(viewInfos);
		}
		PointSeriesLabelViewInfo CreateSeriesLabelViewInfo(PointViewInfo info) {
			// The int cast drops the fraction, so 45.7 becomes 45 before conversion to radians.
			int angle = (int)MathUtils.NormalizeDegree(View.Label.Angle);
			return new PointSeriesLabelViewInfo(View.Label, MathUtils.Degree2Radian(angle), 
				info.ScreenPoints[0], info.Index, View.GetMarkerSelfColor(info.Index));
		}
		protected override DrawOptions CreateSeriesDrawOptions() {
			return new PointDrawOptions(View);
		}
		protected override void Calculate(IPointMapping mapping) {
			// ScreenPoints[0] is the anchor used for the marker, the label and the line segments.
			pointViewInfos = new PointViewInfo[View.Series.ActualPoints.Count];
			for(int i = 0; i < View.Series.ActualPoints.Count; i++) {
				pointViewInfos[i] = new PointViewInfo(i, mapping, this.View);
				// Each marker comes from that point's own draw options, so marker changes made by
				// a point handler take effect here.
				pointViewInfos[i].MarkerViewInfo = MarkerViewInfo.CreateInstance(
					((PointDrawOptions)SeriesPointDrawOptions[i]).Marker, 
					pointViewInfos[i].ScreenPoints[0], 
					((IHitTest)View.Series).State);
			}
			CreateSeriesLabelViewInfos(mapping);
		}
		public override void Draw(Graphics gr, bool drawShadow) {
			// Registration happens on every Draw call, in both the shadow pass and the content
			// pass.
			RegisterInHitTestController(CalcHitRegion());
			if(drawShadow)
				PaintShadows(gr); 
			else 
				PaintContent(gr);
		}
		/// <summary>
		/// Union of all marker outlines; the line view adds its widened segments.
		/// </summary>
		protected virtual Region CalcHitRegion() {
			Region hitRegion = GraphicUtils.GetEmptyRegion();
			foreach(PointViewInfo info in pointViewInfos)
				hitRegion.Union(info.MarkerViewInfo.GetPath());
			return hitRegion;
		}
		public virtual void PaintShadows(Graphics gr) {
			foreach(PointViewInfo info in pointViewInfos) 
				info.MarkerViewInfo.PaintShadow(gr, 
					((PointDrawOptions)SeriesPointDrawOptions[info.Index]).Shadow, -1);
		}
		public virtual void PaintContent(Graphics gr) {
			foreach(PointViewInfo info in pointViewInfos) {
				// The pen may be null; the finally block disposes it even if painting throws.
				Pen pen = View.GetMarkerBorderPen(info.Index);
				try {
					Color markerColor = View.GetMarkerDrawColor(info.Index);
					info.MarkerViewInfo.PaintContent(gr, pen, 
						((PointDrawOptions)SeriesPointDrawOptions[info.Index]).Marker.FillStyle, 
						markerColor, View.GetPointColor2(info.Index));
				} 
				finally {
					if(pen != null)
						pen.Dispose();
				}
			}
		}
	}
	public class LineSeriesViewInfo : PointSeriesViewInfo {
		protected virtual System.Drawing.Drawing2D.LineCap LineCap { get { return System.Drawing.Drawing2D.LineCap.Round; } }

		public LineSeriesView View { get { return (LineSeriesView)base.View; } }

		public LineSeriesViewInfo(LineSeriesView view) : base(view) {}
		protected virtual void PaintLines(Graphics gr) {
			// Joins consecutive entries of the sorted array: n points give n - 1 segments, and 0
			// or 1 point draws nothing.
			for(int i = 0; i < PointViewInfos.Length - 1; i++)
				PaintLine(gr, PointViewInfos[i].ScreenPoints[0], PointViewInfos[i + 1].ScreenPoints[0], -1);
		}
		protected virtual System.Drawing.Drawing2D.GraphicsPath GetPath() {
			System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();
			for(int i = 0; i < PointViewInfos.Length - 1;  i++)
				AddLineToPath(gp, PointViewInfos[i].ScreenPoints[0], PointViewInfos[i + 1].ScreenPoints[0]);
			return gp;
		}
		protected override Region CalcHitRegion() {
			Region hitRegion = base.CalcHitRegion();
			// The pen is only used to widen the path, so its color does not matter; a line
			// thickness of 3 gives a 5-pixel hit band. The series-level line style is used, not
			// the per-point one.
			using(Pen pen = new Pen(Color.Empty, ((LineDrawOptions)SeriesDrawOptions).LineStyle.Thickness + 2)) {
				using(System.Drawing.Drawing2D.GraphicsPath path = GetPath()) {
					// The path is empty with fewer than two points or when every segment has zero
					// length, and then widening is skipped.
					if(path.PointCount != 0) {
						path.Widen(pen);
						hitRegion.Union(path);
					}
				}
			}
			return hitRegion;
		}
		protected override DrawOptions CreateSeriesDrawOptions() {
			return new LineDrawOptions(View);
		}
		protected override void Calculate(IPointMapping mapping) {
			base.Calculate(mapping);
			// Sorting happens after markers and labels are built in point order; each info keeps
			// its Index, so lookups into the per-point options still match.
			Array.Sort(PointViewInfos, new PointViewInfoComparer());
		}
		public void AddLineToPath(System.Drawing.Drawing2D.GraphicsPath path, Point pt1, Point pt2) {
			// Zero-length segments are left out of the path.
			if(pt1 == pt2) return;
			using(System.Drawing.Drawing2D.GraphicsPath bufferPath = new System.Drawing.Drawing2D.GraphicsPath()) {
				bufferPath.AddLine(pt1, pt2);
				path.AddPath(bufferPath, false);
			}
		}
		public void PaintLine(Graphics gr, Point pt1, Point pt2, int lineThickness) {
			((LineDrawOptions)SeriesDrawOptions).LineStyle.DrawLine(gr, pt1, pt2, View.GetLineColor(), LineCap, LineCap, View.GetLineThickness(lineThickness));
		}
		/// <summary>
		/// Marker shadows are painted first, then the shadow of the whole line path.
		/// </summary>
		public override void PaintShadows(Graphics gr) {
			base.PaintShadows(gr);
			using(System.Drawing.Drawing2D.GraphicsPath path = GetPath()) {
				using(Pen shadowPen = View.GetLineShadowPen(-1)) {
					((LineDrawOptions)SeriesDrawOptions).Shadow.DrawPath(gr, path, shadowPen, -1);
				}
			}
		}
		/// <summary>
		/// Lines are painted before markers, so markers lie on top of them.
		/// </summary>
		public override void PaintContent(Graphics gr) {
			PaintLines(gr);
			base.PaintContent(gr);
		}

		class PointViewInfoComparer : IComparer {
			public PointViewInfoComparer() {}
			/// <summary>
			/// Orders by point argument, then by the first value; for example, two points with
			/// argument 1 and values 5 and 2 sort as the value-2 point first.
			/// </summary>
			public int Compare(object obj1, object obj2) {
				PointViewInfo info1 = (PointViewInfo)obj1;
				PointViewInfo info2 = (PointViewInfo)obj2;
				double arg1 = info1.View.Series.PointScale.GetPointArgument(info1.Index);
				double arg2 = info2.View.Series.PointScale.GetPointArgument(info2.Index);
				double val1 = info1.View.Series.ActualPoints[info1.Index].Values[0];
				double val2 = info2.View.Series.ActualPoints[info2.Index].Values[0];		
				if(MathUtils.CompareDoubles(arg1, arg2) != 0)
					return MathUtils.CompareDoubles(arg1, arg2);
				else
					return MathUtils.CompareDoubles(val1, val2);
			}
		}
	}
}
