/*
 * Works out, for one chart axis, where the major grid values fall, what their label texts are,
 * where the minor ticks go and how thick the axis must be. It then uses those results to fill
 * interlaced bands and to draw the axis body. AxisViewData.Calculate runs in a fixed order: grid
 * values first, from custom strips and labels or else from automatic spacing, then minor values
 * derived from the sorted totals, then size. AxisGridInfo keeps every finite value in TotalValues
 * but only in-range values in Values and grid texts. InterlacedAreasViewInfo reads those sorted
 * totals, so the view data must be calculated before bands are drawn.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using DevExpress.XtraCharts;

namespace DevExpress.XtraCharts.Native {
	/// <summary>
	/// Items stay in insertion order until SortByValue, which relies on the items' own default
	/// comparison; Values and Texts build new parallel arrays on each read, so index i in both
	/// refers to the same item.
	/// </summary>
	public class AxisGridTexts {
		private ArrayList list = new ArrayList();
	
		public int Count { get { return list.Count; } }
		public AxisGridText this[int index] { 
			get { return (AxisGridText)list[index]; } 
		}
		public double[] Values { 
			get {
				double[] arr = new double[Count];
				for(int i = 0; i < Count; i++) arr[i] = this[i].ValueOfLocation;
				return arr;
			}
		}
		public string[] Texts { 
			get {
				string[] arr = new string[Count];
				for(int i = 0; i < Count; i++) arr[i] = this[i].Text;
				return arr;
			}
		}
		public void Add(AxisGridText gridText) {
			list.Add(gridText);
		}
		public void SortByValue() {
			list.Sort();
		}

	}

	public class AxisGridInfo {
		ArrayList values = new ArrayList();
		ArrayList totalValues = new ArrayList();
		AxisGridTexts gridTexts = new AxisGridTexts();
		AxisRange axisRange;

		/// <summary>
		/// Each read copies the list into a new array.
		/// </summary>
		public double[] Values { get { return (double[])values.ToArray(typeof(double)); } }
		public double[] TotalValues { get { return (double[])totalValues.ToArray(typeof(double)); } }
		public AxisGridTexts GridTexts { get { return gridTexts; } }
		
		public AxisGridInfo(AxisRange axisRange) {
			this.axisRange = axisRange;
		}

		/// <summary>
		/// Infinite and NaN values are rejected, so they never reach either list.
		/// </summary>
		bool CanAddValue(double value) {
			return !(double.IsPositiveInfinity(value) || double.IsNegativeInfinity(value) || double.IsNaN(value));
		}
		/// <summary>
		/// Duplicates are detected with MathUtils.CompareDoubles rather than ==, by a linear scan
		/// of the list.
		/// </summary>
		void AddUniqueValueToList(double value, ArrayList list) {
			for(int i = 0; i < list.Count; i++)
				if (MathUtils.CompareDoubles(value, (double)list[i]) == 0) return;
			list.Add(value);
		}
		/// <summary>
		/// totalValues also keeps values outside the axis range, so minor ticks and interlaced
		/// bands can reach past the visible ends; values keeps only the in-range ones that get
		/// labels.
		/// </summary>
		public void AddValue(double value) {
			if (CanAddValue(value)) {
				AddUniqueValueToList(value, totalValues);
				if (axisRange.ValueWithinRange(value)) AddUniqueValueToList(value, values);
			}
		}
		public void AddGridText(double valueOfLocation, string text) {
			if (axisRange.ValueWithinRange(valueOfLocation))
				gridTexts.Add(new AxisGridText(valueOfLocation, text));
		}
		/// <summary>
		/// Labels only the in-range Values, so the values must be added before this is called.
		/// </summary>
		public void GenerateGridTexts(AxisLabel label) {
			double[] scaleVals = Values;
			for(int i = 0; i < scaleVals.Length; i++) 
				AddGridText(scaleVals[i], label.ConstructText(scaleVals[i]));
		}
		/// <summary>
		/// Must run before TotalValues is used for minor values or interlaced pairs, both of which
		/// assume ascending order.
		/// </summary>
		public void Sort() {
			values.Sort(new DoubleComparer());
			totalValues.Sort(new DoubleComparer());
			gridTexts.SortByValue();
		}
	}

	public abstract class AxisViewData {
		Axis axis;
		Rectangle diagramBounds;
		double[] minorValues;
		AxisGridInfo gridInfo;
		int size;
		
		protected Axis Axis { get { return axis; } }
		public Rectangle DiagramBounds { get { return diagramBounds; } }
		public AxisGridInfo GridInfo { get { return gridInfo; } }
		public double[] MinorValues { get { return minorValues; } }
		public int Size { get { return size; } }

		protected abstract double GridSpacingFactor {
			get;
		}
		
		public AxisViewData(Axis axis) {
			this.axis = axis;
			this.gridInfo = new AxisGridInfo(axis.Range);
		}
		/// <summary>
		/// Range -95..-12 with spacing 20: startVal is -floor(12/20)*20 = 0, then 0, -20, ..., -100
		/// are added; the loop stops only after adding a value below Min, so one value past the end
		/// is included.
		/// </summary>
		void FillValuesListNegative(AxisGridInfo gridInfo, double gridSpacing) {
			double startVal = -Math.Floor(Math.Abs(axis.Range.Max) / gridSpacing) * gridSpacing;
			int nextMul = 0;
			while(true) {
				double curVal = startVal - (gridSpacing * nextMul);
				gridInfo.AddValue(curVal);
				if (curVal < axis.Range.Min) break;
				nextMul++;
			}
		}
		/// <summary>
		/// Range 12..95 with spacing 20: startVal is floor(12/20)*20 = 0, giving 0, 20, ..., 100;
		/// the first value above Max is still added before the loop stops.
		/// </summary>
		void FillValuesListPositive(AxisGridInfo gridInfo, double gridSpacing) {
			double startVal = Math.Floor(axis.Range.Min / gridSpacing) * gridSpacing;
			int nextMul = 0;
			while(true) {
				double curVal = startVal + (gridSpacing * nextMul);
				gridInfo.AddValue(curVal);
				if (curVal > axis.Range.Max) break;
				nextMul++;
			}
		}
		/// <summary>
		/// Used when the range touches or spans zero. For Min -30, Max 50 and spacing 20 it adds
		/// 20, 40, 60, then -20, -40, then 0; each loop keeps the first value at or past its end,
		/// and Sort later fixes the order.
		/// </summary>
		void FillValuesListNormal(AxisGridInfo gridInfo, double gridSpacing) {
			int nextMul = 1;
			while(true) {
				double curVal = gridSpacing * nextMul;
				gridInfo.AddValue(curVal);
				if (curVal >= axis.Range.Max) break;
				nextMul++;
			}
			nextMul = 1;
			while(true) {
				double curVal = -gridSpacing * nextMul;
				gridInfo.AddValue(curVal);
				if (curVal <= axis.Range.Min) break;
				nextMul++;
			}
			gridInfo.AddValue(0);
		}
		/// <summary>
		/// Strips add their values before custom labels; CreateGridInfo checks the combined result
		/// afterwards.
		/// </summary>
		void CreateCustomGridInfo(AxisGridInfo gridInfo) {
			axis.Strips.FillAxisGridInfo(gridInfo);
			axis.CustomLabels.FillAxisGridInfo(gridInfo);
		}
		void CreateAutomaticGridInfo(AxisGridInfo gridInfo) {
			FillAutomaticValues(gridInfo);
			gridInfo.GenerateGridTexts(axis.Label);
		}
		/// <summary>
		/// The computed spacing is written back to the axis before any values are generated; the
		/// sign of both range ends picks the fill routine.
		/// </summary>
		void FillAutomaticValues(AxisGridInfo gridInfo) {
			double gridSpacing = CalcGridSpacing();
			axis.UpdateAutoGridSpacing(gridSpacing);
			if (axis.Range.Min < 0 && axis.Range.Max < 0) FillValuesListNegative(gridInfo, gridSpacing);
			else if (axis.Range.Min > 0 && axis.Range.Max > 0) FillValuesListPositive(gridInfo, gridSpacing);
			else FillValuesListNormal(gridInfo, gridSpacing);
		}
		/// <summary>
		/// Automatic values are used only when custom sources added no value at all, counting
		/// out-of-range ones too.
		/// </summary>
		void CreateGridInfo() {
			CreateCustomGridInfo(gridInfo);
			if (gridInfo.TotalValues.Length == 0) CreateAutomaticGridInfo(gridInfo);
			gridInfo.Sort();
		}
		/// <summary>
		/// With no grid values, this yields an empty array rather than null.
		/// </summary>
		void CalcMinorValues() {
			if (gridInfo.TotalValues.Length != 0) minorValues = GetMinorValues();
			else minorValues = new double[]{};
		}
		/// <summary>
		/// Splits the gap into MinorCount+1 equal steps and keeps the interior points inside the
		/// axis range. For 0..20 with MinorCount 3, step is 5, giving 5, 10, 15.
		/// </summary>
		double[] GetMinorValuesRange(double minVal, double maxVal) {
			System.Diagnostics.Debug.Assert(MathUtils.CompareDoubles(minVal,  maxVal) == -1, "minVal must be less than maxVal");
			double step = (maxVal - minVal) / (axis.Tickmarks.MinorCount + 1);
			ArrayList list = new ArrayList(axis.Tickmarks.MinorCount);
			for(int i = 1; i <= axis.Tickmarks.MinorCount; i++) {
				double nextVal = minVal + step * i;
				if (axis.Range.ValueWithinRange(nextVal)) list.Add(nextVal);
			}
			return (double[])list.ToArray(typeof(double));
		}
		/// <summary>
		/// Walks consecutive pairs of the sorted TotalValues, including the out-of-range end
		/// values, so minor ticks reach the axis ends; GetMinorValuesRange trims anything outside
		/// the range.
		/// </summary>
		double[] GetMinorValues() {
			ArrayList arr = new ArrayList();
			double[] vals = gridInfo.TotalValues;
			for(int i = 0; i < vals.Length - 1; i++)
				arr.AddRange(GetMinorValuesRange(vals[i], vals[i + 1]));
			return (double[])arr.ToArray(typeof(double));
		}
		/// <summary>
		/// A hidden axis still reserves 10 pixels.
		/// </summary>
		void CalcSize(Graphics gr) {
			if (axis.Visible) size = GetSize(gr);
			else size = 10;
		}
		/// <summary>
		/// Sums tickmarks, labels, title, half the thickness rounded down (thickness 3 gives 1) and
		/// the indent, and never returns less than 10.
		/// </summary>
		int GetSize(Graphics gr) {
			int tickmarksSize = axis.Tickmarks.CalcSize();
			int labelSize = axis.Label.CalcSize(gr);
			int titleSize = axis.Title.CalcSize(gr);
			int size = tickmarksSize + labelSize + titleSize + (int)Math.Floor(axis.Thickness * 0.5) + axis.Indent;
			size = Math.Max(size, 10);
			return size;
		}
		/// <summary>
		/// Raises a manual spacing so there is at most one grid line per pixel. With Delta 1000
		/// over 200 px the minimum is 5, so a spacing of 2 becomes 5. A zero screen size is treated
		/// as 1 to avoid dividing by zero.
		/// </summary>
		double CalcManualGridSpacing() {
			double gridSpacing = axis.GridSpacing;
			double screenDelta = CalcScreenDelta();
			if (screenDelta == 0) screenDelta = 1;
			double minSpacing = axis.Range.Delta / screenDelta;
			if (gridSpacing < minSpacing) gridSpacing = minSpacing;
			return gridSpacing;
		}
		protected virtual double CalcGridSpacing() {
			if (axis.GridSpacingAuto) return CalcAutoGridSpacing();
			else return CalcManualGridSpacing();

		}
		/// <summary>
		/// Pixel extent along the axis direction, taken from the bounds set in Calculate.
		/// </summary>
		double CalcScreenDelta() {
			return axis.Vertical ? DiagramBounds.Height : DiagramBounds.Width;
		}
		/// <summary>
		/// Passes the value span, the pixel span and the subclass factor (50 for X, 30 for Y) to
		/// the calculator.
		/// </summary>
		internal double CalcAutoGridSpacing() {
			GridSpacingCalculator calculator = new GridSpacingCalculator(axis.Range.Delta, CalcScreenDelta(), GridSpacingFactor);
			return calculator.Calculate();
		}
		/// <summary>
		/// diagramBounds must be stored first, because grid spacing reads it through
		/// CalcScreenDelta.
		/// </summary>
		public void Calculate(Graphics gr, Rectangle diagramBounds) {
			this.diagramBounds = diagramBounds;
			CreateGridInfo();
			CalcMinorValues();
			CalcSize(gr);
		}
	}

	public class AxisXViewData : AxisViewData {
		public AxisXViewData(AxisX axis) : base(axis) {
		}
		protected override double GridSpacingFactor { 
			get { return 50.0; } 
		}
		/// <summary>
		/// A qualitative axis gets one grid line per category step; a date-time axis never gets a
		/// spacing below 1.
		/// </summary>
		protected override double CalcGridSpacing() {
			if (Axis.ScaleType == ScaleType.Qualitative) return 1.0;
			else {
				double gridSpacing = base.CalcGridSpacing();
				if (Axis.ScaleType == ScaleType.DateTime && gridSpacing < 1) gridSpacing = 1;
				return gridSpacing;
			}
		}
	}

	public class AxisYViewData : AxisViewData {
		public AxisYViewData(AxisY axis) : base(axis) {
		}
		protected override double GridSpacingFactor { 
			get { return 30.0; } 
		}
	}

	public abstract class InterlacedAreasViewInfo {
		Axis axis;
		Rectangle[] areas;

		protected Axis Axis { get { return axis; } }
		protected abstract Point CalcAreaPoint1(double val);
		protected abstract Point CalcAreaPoint2(double val);
		public Rectangle[] Areas { get { return areas; } }

		public InterlacedAreasViewInfo(Axis axis) {
			this.axis = axis;
		}
		/// <summary>
		/// Reversed or equal bounds give an empty rectangle. A bound outside the range is replaced
		/// by an infinity, the same way the axis views pass infinities for the axis ends.
		/// </summary>
		Rectangle CalcArea(double value1, double value2) {
			if (value1 >= value2) return Rectangle.Empty;
			if (value1 < axis.Range.Min) value1 = Double.NegativeInfinity;
			if (value2 > axis.Range.Max) value2 = Double.PositiveInfinity;
			Point screenPoint1 = CalcAreaPoint1(value1);
			Point screenPoint2 = CalcAreaPoint2(value2);
			return GraphicUtils.CreateRectangle(screenPoint1, screenPoint2);
		}
		/// <summary>
		/// Pairs values (0,1), (2,3), and so on, filling every other gap. For 0, 20, 40, 60, 80 the
		/// bands are 0–20 and 40–60, and 80 stays unpaired.
		/// </summary>
		bool Calculate(AxisViewData viewData) {
			if (!axis.Interlaced) return false;
			else {
				ArrayList list = new ArrayList();
				for(int i = 0; i < viewData.GridInfo.TotalValues.Length - 1; i += 2)
					list.Add(CalcArea(viewData.GridInfo.TotalValues[i], viewData.GridInfo.TotalValues[i + 1]));
				areas = (Rectangle[])list.ToArray(typeof(Rectangle));
				return true;
			}
		}
		/// <summary>
		/// Empty rectangles from CalcArea are passed to FillRectangle like any other band.
		/// </summary>
		void Draw(Graphics gr) {
			foreach(Rectangle rect in areas)
				axis.ActualInterlacedFillStyle.FillRectangle(gr, rect, axis.ActualInterlacedColor, Color.Empty);
		}
		/// <summary>
		/// When interlacing is off, nothing is drawn and Areas keeps its previous value.
		/// </summary>
		public void CalculateAndDraw(Graphics gr, AxisViewData viewData) {
			System.Diagnostics.Debug.Assert(viewData != null, "viewData can't be null");
			if (Calculate(viewData)) Draw(gr);
		}
	}

	public class InterlacedAreasXViewInfo : InterlacedAreasViewInfo {
		public InterlacedAreasXViewInfo(AxisX axis) : base(axis) {
		}
		/// <summary>
		/// The value is placed on the horizontal coordinate, and the infinite vertical coordinate
		/// spans the full diagram height.
		/// </summary>
		protected override Point CalcAreaPoint1(double val) {
			return Axis.Diagram.GetScreenPoint(val, Double.NegativeInfinity, 0, 0);
		}
		protected override Point CalcAreaPoint2(double val) {
			return Axis.Diagram.GetScreenPoint(val, Double.PositiveInfinity, 0, 0);
		}
	}

	public class InterlacedAreasYViewInfo : InterlacedAreasViewInfo {
		public InterlacedAreasYViewInfo(AxisY axis) : base(axis) {
		}
		/// <summary>
		/// Mirrors the X version: the value goes on the vertical coordinate, and the horizontal one
		/// is infinite.
		/// </summary>
		protected override Point CalcAreaPoint1(double val) {
			return Axis.Diagram.GetScreenPoint(Double.NegativeInfinity, val, 0, 0);
		}
		protected override Point CalcAreaPoint2(double val) {
			return Axis.Diagram.GetScreenPoint(Double.PositiveInfinity, val, 0, 0);
		}
	}

	public abstract class AxisViewInfo {
		Axis axis;
		Rectangle rect;

		protected Axis Axis { get { return axis; } }
		public Rectangle Rect { get { return rect; } }

		public AxisViewInfo(Axis axis) {
			this.axis = axis;
		}
		/// <summary>
		/// The axis rectangle joins the two end points, each pushed perpendicular by its offset
		/// times its sign; a rectangle rejected by CheckRectangle is not drawn.
		/// </summary>
		bool Calculate() {
			if (!axis.Visible) return false;
			Point p1 = GetBeginPoint(0, axis.Offset1 * axis.SignOfOffset1);
			Point p2 = GetEndPoint(0, axis.Offset2 * axis.SignOfOffset2);
			rect = GraphicUtils.MakeRectangle(p1, p2);
			if (!GraphicUtils.CheckRectangle(rect)) return false;
			return true;
		}	
		/// <summary>
		/// The hit-test region is registered with the computed rectangle; the body is then painted
		/// first, so tickmarks, labels and title draw over it in that order.
		/// </summary>
		void Draw(Graphics gr) {
			axis.Diagram.Chart.HitTestController.Register(new HitTestParams(axis, rect));
			using (Brush brush = axis.CreateBrush())
				gr.FillRectangle(brush, rect);
			axis.Tickmarks.DrawContent(gr);
			axis.Label.DrawContent(gr);
			axis.Title.DrawContent(gr);
		}
		protected abstract Point GetBeginPoint(int offset, int perpendicularOffset);
		protected abstract Point GetEndPoint(int offset, int perpendicularOffset);
		public void CalculateAndDraw(Graphics gr) {
			if (Calculate()) Draw(gr);
		}
	}

	public class AxisXViewInfo : AxisViewInfo {
		public AxisXViewInfo(AxisX axis) : base(axis) {
		}
		/// <summary>
		/// The axis line sits at AxisPos on the other scale and spans the full X extent.
		/// </summary>
		protected override Point GetBeginPoint(int offset, int perpendicularOffset) {
			return Axis.Diagram.GetScreenPoint(Double.NegativeInfinity, Axis.AxisPos, offset, perpendicularOffset);
		}
		protected override Point GetEndPoint(int offset, int perpendicularOffset) {
			return Axis.Diagram.GetScreenPoint(Double.PositiveInfinity, Axis.AxisPos, offset, perpendicularOffset);
		}
	}

	public class AxisYViewInfo : AxisViewInfo {
		public AxisYViewInfo(AxisY axis) : base(axis) {
		}
		/// <summary>
		/// The offsets are passed in swapped slots, so the perpendicular offset acts on the
		/// horizontal screen coordinate.
		/// </summary>
		protected override Point GetBeginPoint(int offset, int perpendicularOffset) {
			return Axis.Diagram.GetScreenPoint(Axis.AxisPos, Double.NegativeInfinity, perpendicularOffset, offset);
		}
		protected override Point GetEndPoint(int offset, int perpendicularOffset) {
			return Axis.Diagram.GetScreenPoint(Axis.AxisPos, Double.PositiveInfinity, perpendicularOffset, offset);
		}
	}
}
