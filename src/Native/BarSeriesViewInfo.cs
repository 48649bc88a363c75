/*
 * Computes and draws the screen rectangles of one bar series. Calculate maps each point's
 * argument, actual value and zero value through the IPointMapping into a rectangle. It then drops
 * rectangles that fail GraphicUtils.CheckRectangle and builds one label view info per point for
 * the view. Draw walks the kept rectangles, registering each for hit testing and either filling
 * its shadow or painting it through DrawPointRect. Subclasses supply the values, bar width and
 * offset, pixel shift and labels through virtual hooks. Calculate must run before Draw, because
 * pointInfos starts empty and the rotated flag is only set while rectangles are computed.
 */
using System;
using System.Collections;
using System.Drawing;
using DevExpress.Data;
using DevExpress.XtraCharts.Native;
using DevExpress.XtraCharts.Localization;

namespace DevExpress.XtraCharts.Native {
	public abstract class BarSeriesViewInfo : XYSeriesViewInfoBase {
		#region inner classes
		/// <summary>
		/// Pairs a rectangle with its original point index, so after filtering the index still
		/// selects the right draw options, color and shadow.
		/// </summary>
		class PointInfo {
			Rectangle rect;
			int index;

			public Rectangle Rect {
				get { return rect; }
			}
			public int Index {
				get { return index; }
			}

			public PointInfo(Rectangle rect, int index) {
				this.rect = rect;
				this.index = index;
			}
		}
		#endregion

		/// <summary>
		/// Result of the last Calculate, read by Draw; empty until then, so an earlier Draw paints
		/// nothing.
		/// </summary>
		PointInfo[] pointInfos = new PointInfo[0];
		Rectangle[] rects = new Rectangle[0];
		/// <summary>
		/// Taken from the mapping in CalcPointRect and read by DrawPointRect to decide whether
		/// gradients are turned.
		/// </summary>
		bool rotated;

		protected BarSeriesView View { get { return (BarSeriesView)base.View; } }
		protected virtual int PointCount { get { return View.Series.ActualPoints.Count; } }
		/// <summary>
		/// Builds a new array on every call, holding the kept rectangles in pointInfos order.
		/// </summary>
		public Rectangle[] Rects {
			get {
				ArrayList list = new ArrayList();
				foreach (PointInfo info in pointInfos)
					list.Add(info.Rect);
				Rectangle[] result = new Rectangle[pointInfos.Length];
				list.CopyTo(result);
				return result;
			}
		}

		public BarSeriesViewInfo(BarSeriesView view) : base(view) {
		}
		
		/// <summary>
		/// Produces one entry for every index from 0 to PointCount - 1; invalid rectangles are only
		/// removed later by FilterInvalidPointInfos.
		/// </summary>
		PointInfo[] CalcPointInfos(IPointMapping mapping) {
			int count = PointCount;
			PointInfo[] result = new PointInfo[count];
			for (int i = 0; i < count; i++) {
				Rectangle rect = CalcPointRect(GetActualValue(i), GetZeroValue(i), i, mapping);
				result[i] = new PointInfo(rect, i);
			}
			return result;
		}

		/// <summary>
		/// The bar spans argument ± half the display width on one axis and zeroValue to actualValue
		/// on the other. For example, argument 3, width 0.6, value 5 and zero 0 give the corners
		/// (2.7, 5) and (3.3, 0). Both corners get the same pixel shift before the rectangle is
		/// built from them.
		/// </summary>
		Rectangle CalcPointRect(double actualValue, double zeroValue, int index, IPointMapping mapping) {
			double displayWidth;
			double displayOffset;
			double argument = CalcArgumentDisplayWidthAndOffset(index, out displayWidth, out displayOffset);

			double halfWidth = displayWidth / 2;
			Point actualPt = mapping.GetScreenPoint(argument - halfWidth, actualValue);
			Point zeroPt = mapping.GetScreenPoint(argument + halfWidth, zeroValue);

			// The pixel shift is computed from the point's unshifted argument, not from the one
			// that includes displayOffset.
			int argOffset = CalcFixedOffset(View.Series.PointScale.GetPointArgument(index));
			actualPt = mapping.ApplyOffset(actualPt, argOffset);
			zeroPt = mapping.ApplyOffset(zeroPt, argOffset);
			
			Rectangle result = GraphicUtils.CreateRectangle(actualPt, zeroPt);
			// A bar partly outside the plot bounds is clipped; one wholly outside becomes
			// Rectangle.Empty.
			result.Intersect(mapping.Bounds);
			// Rewritten for every point, so the last point's mapping wins; with zero points the
			// previous value stays.
			rotated = mapping.Rotated;
			
			return result;
		}

		/// <summary>
		/// Keeps order and original indexes, so the result can be shorter than PointCount.
		/// </summary>
		PointInfo[] FilterInvalidPointInfos(PointInfo[] infos) { 
			ArrayList list = new ArrayList(infos.Length);
			for (int i = 0; i < infos.Length; i++)
				if (GraphicUtils.CheckRectangle(infos[i].Rect)) list.Add(infos[i]);
			return (PointInfo[])list.ToArray(typeof(PointInfo));
		}

		/// <summary>
		/// Labels are made for every point, including filtered ones, so the label array lines up
		/// with point indexes. An entry may be null where the subclass returns no label.
		/// </summary>
		void CreateSeriesLabelViewInfos(IPointMapping mapping) {
			int count = PointCount;
			SimpleSeriesLabelViewInfo[] labelViewInfos = new SimpleSeriesLabelViewInfo[count];			
			for (int i = 0; i < count; i++)
				labelViewInfos[i] = CreateSeriesLabelViewInfo(i, mapping);
			View.SetLabelViewInfos(labelViewInfos);
		}

		protected abstract SimpleSeriesLabelViewInfo CreateSeriesLabelViewInfo(int index, IPointMapping mapping);
		
		/// <summary>
		/// Returns the point's argument moved by the hook's displayOffset; in the base class the
		/// width is View.BarWidth and the offset is 0.
		/// </summary>
		double CalcArgumentDisplayWidthAndOffset(int index, out double displayWidth, out double displayOffset) {
			double argument = View.Series.PointScale.GetPointArgument(index);
			GetDisplayWidthAndOffset(argument, out displayWidth, out displayOffset);
			argument += displayOffset;
			return argument;
		}

		/// <summary>
		/// Mixes a translucent black (alpha 100) into the bar color, then gives the result alpha
		/// 90, for a darker, see-through outline.
		/// </summary>
		Color CalcBorderColor(Color baseColor) {
			Color mixedColor = HitTestColors.MixColors(Color.FromArgb(100, 0, 0, 0), baseColor);
			return Color.FromArgb(90, mixedColor);
		}
		/// <summary>
		/// Swaps each direction for the one a quarter turn away, so vertical modes become
		/// horizontal and vice versa; modes not listed are returned unchanged.
		/// </summary>
		RectangleGradientMode RotateGradientMode(RectangleGradientMode mode) {
			switch (mode) {
				case RectangleGradientMode.TopToBottom:
					return RectangleGradientMode.RightToLeft;
				case RectangleGradientMode.BottomToTop:
					return RectangleGradientMode.LeftToRight;
				case RectangleGradientMode.LeftToRight:
					return RectangleGradientMode.TopToBottom;
				case RectangleGradientMode.RightToLeft:
					return RectangleGradientMode.BottomToTop;
				case RectangleGradientMode.FromCenterHorizontal:
					return RectangleGradientMode.FromCenterVertical;
				case RectangleGradientMode.ToCenterHorizontal:
					return RectangleGradientMode.ToCenterVertical;
				case RectangleGradientMode.FromCenterVertical:
					return RectangleGradientMode.FromCenterHorizontal;
				case RectangleGradientMode.ToCenterVertical:
					return RectangleGradientMode.ToCenterHorizontal;
				default:
					return mode;
			}
		}
		/// <summary>
		/// Midpoint of the bar's value range; for zero 2 and actual 8 it gives 2 + 6 / 2 = 5.
		/// </summary>
		protected double CalcCenterValue(double actualValue, double zeroValue) {
			return zeroValue + (actualValue - zeroValue) / 2;
		}

		/// <summary>
		/// Gives the same shifted argument the bar rectangle uses and discards the width and
		/// offset.
		/// </summary>
		protected double GetArgument(int index) {
			double displayWidth;
			double displayOffset;
			return CalcArgumentDisplayWidthAndOffset(index, out displayWidth, out displayOffset);
		}
		protected virtual double GetActualValue(int index) {
			return View.Series.ActualPoints[index][0];
		}
		/// <summary>
		/// Plain bars rise from 0; stacked subclasses return the running total below the point.
		/// </summary>
		protected virtual double GetZeroValue(int index) {
			return 0;
		}
		protected virtual void GetDisplayWidthAndOffset(double argument, out double displayWidth, out double displayOffset) {
			displayWidth = View.BarWidth; 
			displayOffset = 0;
		}

		protected override DrawOptions CreateSeriesDrawOptions() {
			return new BarDrawOptions(View);
		}
		/// <summary>
		/// Pixel shift applied to both corners of a bar; the base class adds none.
		/// </summary>
		protected virtual int CalcFixedOffset(double argument) {
			return 0;
		}

		/// <summary>
		/// Labels are created after filtering but from the full point count.
		/// </summary>
		protected override void Calculate(IPointMapping mapping) {
			pointInfos = FilterInvalidPointInfos(CalcPointInfos(mapping));
			CreateSeriesLabelViewInfos(mapping);
		}
		/// <summary>
		/// Both passes register each rectangle for hit testing. The shadow pass reads
		/// SeriesPointDrawOptions by the point's original index, and the normal pass uses border
		/// thickness -1 with gradient rotation allowed.
		/// </summary>
		public override void Draw(Graphics gr, bool drawShadow) {
			foreach (PointInfo info in pointInfos) {
				RegisterInHitTestController(info.Rect);
				if (drawShadow) {
					BarDrawOptions drawOptions = (BarDrawOptions)SeriesPointDrawOptions[info.Index];
					drawOptions.Shadow.FillRectangle(gr, info.Rect);
				}
				else DrawPointRect(gr, info.Index, info.Rect, -1, true);
			}
		}
		/// <summary>
		/// Fills the rectangle, lays the owner's hatch brush over it when there is one, then draws
		/// the border in the color from CalcBorderColor. The gradient change is made on the object
		/// returned by Clone rather than on drawOptions.FillStyle itself.
		/// </summary>
		public void DrawPointRect(Graphics gr, int index, Rectangle rect, int borderThickness, bool rotateGradient) {
			BarDrawOptions drawOptions = (BarDrawOptions)GetDrawOptions(index);
			RectangleFillStyle fillStyle = (RectangleFillStyle)drawOptions.FillStyle.Clone();
			
			// The gradient is turned only when the caller allows it, the last Calculate saw a
			// rotated mapping, and the fill is a gradient.
			if (rotateGradient && rotated && fillStyle.FillMode == FillMode.Gradient) { 
				RectangleGradientFillOptions options = (RectangleGradientFillOptions)fillStyle.Options;
				options.GradientMode = RotateGradientMode(options.GradientMode);
			}
			fillStyle.FillRectangle(gr, rect, drawOptions.Color, View.GetPointColor2(index));
			// The hatch comes from the owner's hit-test state, is drawn over the fill and under
			// the border, and is disposed after use.
			Brush hatchBrush = ((IHitTest)View.Owner).State.HatchBrush;
			if (hatchBrush != null) {
				using (hatchBrush) {
					gr.FillRectangle(hatchBrush, rect);
				}
			}
			drawOptions.Border.DrawContent(gr, rect, ((IHitTest)View.Series).State, false, borderThickness, CalcBorderColor(drawOptions.Color));
		}
	}
}
