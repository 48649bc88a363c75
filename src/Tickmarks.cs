/*
 * Holds the tickmark settings of a chart axis and measures and draws the tickmarks from them.
 * Every setter calls Changing before storing and Changed after it; the numeric setters first
 * reject out-of-range values. CalcSize builds a TickmarksViewData that reports the room the
 * tickmarks need. DrawContent builds a TickmarksViewInfo, which turns each grid value and each
 * minor value into a filled rectangle and registers it for hit testing. CalcTotalOutsideOffset
 * reads the view info stored by the last DrawContent, so it needs DrawContent to have run first.
 * TickmarksX and TickmarksY differ only in their default minor count, 4 and 2.
 */
namespace DevExpress.XtraCharts {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using DevExpress.XtraCharts.Native;
	using System.ComponentModel.Design.Serialization;
	using System.Diagnostics;
	using DevExpress.XtraCharts.Localization;

	[DesignerSerializer(
	"DevExpress.XtraCharts.Design.ChartItemSerializer,DevExpress.XtraCharts.v6.1",
	"System.ComponentModel.Design.Serialization.CodeDomSerializer")]
	public abstract class Tickmarks : ChartElement {
		const bool visibleDefault = true;
		const int thicknessDefault = 1;
		const int lengthDefault = 5;
		/// <summary>
		/// Has no constant default because the default comes from the subclass; the constructor
		/// sets it from DefaultMinorCount, which works because both overrides return constants.
		/// </summary>
		int minorCount;
		const int minorThicknessDefault = 1;
		const int minorLengthDefault = 2;
		const bool minorVisibleDefault = true;
		const bool crossAxisDefault = false;

		bool visible = visibleDefault;
		int thickness = thicknessDefault;
		int length = lengthDefault;
		int minorThickness = minorThicknessDefault;
		int minorLength = minorLengthDefault;
		bool minorVisible = minorVisibleDefault;
		bool crossAxis = crossAxisDefault;

		TickmarksViewData viewData;
		TickmarksViewInfo viewInfo;

		protected internal abstract int DefaultMinorCount { get;}
		internal Axis Axis { get { return (Axis)Owner; } }
		/// <summary>
		/// Zero when the tickmarks are hidden, e.g. Visible false with Length 5 gives 0, so layout
		/// reserves no room for them.
		/// </summary>
		internal int ActualLength {
			get { return Visible ? Length : 0; }
		}
		/// <summary>
		/// Minor tickmarks need both flags; Visible true with MinorVisible false gives 0 whatever
		/// MinorLength is.
		/// </summary>
		internal int ActualMinorLength {
			get { return (Visible && MinorVisible) ? MinorLength : 0; }
		}

		#region Properties
		[
		DefaultValue(visibleDefault),
		Description("Gets or sets whether the tickmarks are visible.")
		]
		public bool Visible {
			get { return visible; }
			set {
				Changing();
				visible = value;
				Changed();
			}
		}
		[
		Description("Gets or sets the thickness of the major tickmark."),
		DefaultValue(thicknessDefault)
		]
		public int Thickness {
			get { return thickness; }
			set {
				// A value below 1 throws before Changing runs, so the stored thickness and change
				// notifications are left untouched.
				if (value < 1) 
					throw new ArgumentException(ChartLocalizer.GetString(ChartStringId.MsgIncorrectTickmarkThickness));
				Changing();
				thickness = value;
				Changed();
			}
		}
		[
		Description("Gets or sets the length of the major tickmark."),
		DefaultValue(lengthDefault)
		]
		public int Length {
			get { return length; }
			set {
				if (value < 1) 
					throw new ArgumentException(ChartLocalizer.GetString(ChartStringId.MsgIncorrectTickmarkLength));
				Changing();
				length = value;
				Changed();
			}
		}
		/// <summary>
		/// Carries no DefaultValue attribute because the default depends on the subclass;
		/// ShouldSerializeMinorCount decides serialization instead.
		/// </summary>
		[
		Description("Gets or sets the number of minor tickmarks between two major tickmarks.")
		]
		public int MinorCount {
			get { return minorCount; }
			set {
				// Accepts only 1 through 99; 0 or 100 throws and leaves the old count in place.
				if (value < 1 || value > 99) 
					throw new ArgumentException(ChartLocalizer.GetString(ChartStringId.MsgIncorrectTickmarkMinorCount) );
				Changing();
				minorCount = value;
				Changed();
			}
		}
		[
		DefaultValue(minorThicknessDefault),
		Description("Gets or sets the thickness of the minor tickmark.")
		]
		public int MinorThickness {
			get { return minorThickness; }
			set {
				if (value < 1) 
					throw new ArgumentException(ChartLocalizer.GetString(ChartStringId.MsgIncorrectTickmarkMinorThickness));
				Changing();
				minorThickness = value;
				Changed();
			}
		}
		[
		Description("Gets or sets the length of the minor tickmark."),
		DefaultValue(minorLengthDefault)
		]
		public int MinorLength {
			get { return minorLength; }
			set {
				if (value < 1) 
					throw new ArgumentException(ChartLocalizer.GetString(ChartStringId.MsgIncorrectTickmarkMinorLength));
				Changing();
				minorLength = value;
				Changed();
			}
		}
		[
		Description("Gets or sets whether minor tickmarks are visible within an axis."),
		DefaultValue(minorVisibleDefault)
		]
		public bool MinorVisible {
			get { return minorVisible; }
			set {
				Changing();
				minorVisible = value;
				Changed();
			}
		}

		[
		DefaultValue(crossAxisDefault),
		Description("Gets or sets whether the tickmarks cross the axis.")
		]
		public bool CrossAxis {
			get { return crossAxis; }
			set {
				Changing();
				crossAxis = value;
				Changed();
			}
		}
		#endregion

		protected Tickmarks(Axis axis) : base(axis) {
			minorCount = DefaultMinorCount;
		}
		/// <summary>
		/// Found by name through the component model's ShouldSerialize convention; the count is
		/// written only when it differs from the subclass default, e.g. 3 on TickmarksX.
		/// </summary>
		bool ShouldSerializeMinorCount() {
			return minorCount != DefaultMinorCount;
		}
		/// <summary>
		/// Returns the first-side offset of whichever tick, major or minor, reaches further,
		/// keeping its sign. With SignOfOffset1 -1, Offset1 0, lengths 5 and 2, it compares -5 with
		/// -2 and returns -5; on a tie the minor value is returned.
		/// </summary>
		internal int CalcTotalOutsideOffset() {
			Debug.Assert(viewInfo != null, "viewInfo can't be null");
			int majorOff1, majorOff2;
			viewInfo.CalcOffsets(out majorOff1, out majorOff2, ActualLength);
			int minorOff1, minorOff2;
			viewInfo.CalcOffsets(out minorOff1, out minorOff2, ActualMinorLength);
			return Math.Abs(majorOff1) > Math.Abs(minorOff1) ? majorOff1 : minorOff1;
		}
		/// <summary>
		/// Builds fresh view data on every call, so the size always reflects the current Visible,
		/// MinorVisible and length settings.
		/// </summary>
		internal int CalcSize() {
			viewData = new TickmarksViewData(this);
			viewData.Calculate();
			return viewData.Size;
		}
		/// <summary>
		/// Replaces the stored view info that CalcTotalOutsideOffset later reads.
		/// </summary>
		internal void DrawContent(Graphics gr) {
			viewInfo = new TickmarksViewInfo(this);
			viewInfo.CalculateAndDraw(gr);
		}
		/// <summary>
		/// Copies fields directly, skipping setter validation and Changing/Changed; a non-Tickmarks
		/// source only gets the base assignment.
		/// </summary>
		public override void Assign(ChartElement obj) {
			base.Assign(obj);
			Tickmarks original = obj as Tickmarks;
			if(original == null)
				return;
			visible = original.visible;
			thickness = original.thickness;
			length = original.length;
			minorCount = original.minorCount;
			minorThickness = original.minorThickness;
			minorLength = original.minorLength;
			minorVisible = original.minorVisible;
			crossAxis = original.crossAxis;
		}
		public override string ToString() {
			return "(Tickmarks)";
		}
	}
	public sealed class TickmarksX : Tickmarks {
		const int minorCountDefault = 4;
		protected internal override int DefaultMinorCount { get { return minorCountDefault; } }
		internal TickmarksX(AxisX axis) : base(axis) {}
		/// <summary>
		/// The clone is created with a null owner, so its Axis is null.
		/// </summary>
		protected override ChartElement CreateObjectForClone() {
			return new TickmarksX(null);
		}
	}
	public sealed class TickmarksY : Tickmarks {
		const int minorCountDefault = 2;
		protected internal override int DefaultMinorCount { get { return minorCountDefault; } }
		internal TickmarksY(AxisY axis) : base(axis) {}
		protected override ChartElement CreateObjectForClone() {
			return new TickmarksY(null);
		}
	}
}
namespace DevExpress.XtraCharts.Native {
	using System;
	using System.Drawing;

	#region TickmarksViewData
	public class TickmarksViewData  {
		Tickmarks tickmarks;
		public int Size { get { return size; } }
		int size;
		public TickmarksViewData(Tickmarks tickmarks) {
			this.tickmarks = tickmarks;
		}
		public void Calculate() {
			// The larger actual length wins, e.g. major 5 and minor 2 give 5; hidden tickmarks
			// give 0.
			this.size = Math.Max(tickmarks.ActualMinorLength, tickmarks.ActualLength);
		}
	}
	#endregion
	#region TickmarksViewInfo
	public class TickmarksViewInfo  {
		Tickmarks tickmarks;
		Rectangle[] rects;
		MinorTickmarksViewInfo minors;
		internal Tickmarks Tickmarks { get { return tickmarks; } }
		public Rectangle[] Rects { get { return rects; } }
		public MinorTickmarksViewInfo Minors { get { return minors; } }
		public TickmarksViewInfo(Tickmarks tickmarks) {
			this.tickmarks = tickmarks;
		}
		/// <summary>
		/// Returning false when hidden makes CalculateAndDraw skip both the major drawing and the
		/// creation of minors, leaving Minors null.
		/// </summary>
		bool Calculate() {
			if (!tickmarks.Visible)
				return false;
			// Produces one rectangle per grid value of the axis.
			rects = CalcRects(tickmarks.Axis.GridInfo.Values, tickmarks.Length, tickmarks.Thickness);				
			return true;
		}
		void RegisterTickmarkInHitTestController(Rectangle rect) {
			tickmarks.Axis.Diagram.Chart.HitTestController.Register(new HitTestParams(tickmarks.Axis, rect));
		}
		void DrawRect(Graphics gr, Rectangle rect, Brush brush) {
			// Each drawn rectangle is registered with the chart's hit test controller under the
			// axis, so clicks on a tickmark resolve to that axis.
			RegisterTickmarkInHitTestController(rect);
			gr.FillRectangle(brush, rect);
		}
		void Draw(Graphics gr) {
			DrawRects(gr, rects);
		}

		Point CalcPoint(double val, int offset, int half) {
			return tickmarks.Axis.GetScreenPoint(val, tickmarks.Axis.AxisPos, half, offset);
		}
		/// <summary>
		/// Side 1 always extends by the tick length; side 2 extends only when CrossAxis is set.
		/// With sign -1, Offset1 2 and length 5, offset1 is -7; without CrossAxis, offset2 is just
		/// SignOfOffset2 times Offset2.
		/// </summary>
		internal void CalcOffsets(out int offset1, out int offset2, int length) {
			offset1 = tickmarks.Axis.SignOfOffset1 * (tickmarks.Axis.Offset1 + length);
			offset2 = tickmarks.Axis.SignOfOffset2 * ((tickmarks.CrossAxis) ? tickmarks.Axis.Offset2 + length : tickmarks.Axis.Offset2);
		}
		internal Rectangle[] CalcRects(double[] vals, int length, int thickness) {
			Rectangle[] rects = new Rectangle[vals.Length];
			int offset1, offset2;
			CalcOffsets(out offset1, out offset2, length);
			int half1, half2;
			// The thickness is split around the value's position: the first corner is shifted by
			// -half1 and the second by +half2, so the rectangle spans the full thickness across
			// the axis direction.
			ThicknessUtils.SplitToHalves(thickness, tickmarks.Axis, out half1, out half2);
			for (int i = 0; i < vals.Length; i++) {
				Point p1 = CalcPoint(vals[i], offset1, -half1);
				Point p2 = CalcPoint(vals[i], offset2, half2);
				rects[i] = GraphicUtils.MakeRectangle(p1, p2);
			}
			return rects;
		}
		internal void DrawRects(Graphics gr, Rectangle[] rects) {
			// One brush serves all rectangles of a call and is disposed when drawing ends.
			using (Brush brush = tickmarks.Axis.CreateBrush()) {
				foreach (Rectangle rect in rects) {
					DrawRect(gr, rect, brush);
				}
			}
		}
		public void CalculateAndDraw(Graphics gr) {
			if (Calculate()) {
				Draw(gr);
				// Minor tickmarks are handled only after majors are drawn, so hiding the majors
				// also hides the minors, matching ActualMinorLength.
				minors = new MinorTickmarksViewInfo(this);
				minors.CalculateAndDraw(gr);
			}
		}
	}

	public class MinorTickmarksViewInfo {
		TickmarksViewInfo viewInfo;
		Rectangle[] rects;

		public Rectangle[] Rects { get { return rects; } }
		public MinorTickmarksViewInfo(TickmarksViewInfo viewInfo) {
			this.viewInfo = viewInfo;
		}
		bool Calculate() {
			if (!viewInfo.Tickmarks.MinorVisible) 
				return false;
			// Reuses the major CalcRects with the axis minor values and minor size, so minors
			// follow the same offset and CrossAxis rules.
			rects = viewInfo.CalcRects(viewInfo.Tickmarks.Axis.MinorValues, viewInfo.Tickmarks.MinorLength, viewInfo.Tickmarks.MinorThickness);				
			return true;
		}
		void Draw(Graphics gr) {
			viewInfo.DrawRects(gr, rects);
		}
		public void CalculateAndDraw(Graphics gr) {
			if (Calculate())
				Draw(gr);
		}
	}
	#endregion
}
