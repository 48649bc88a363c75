/*
 * Checks legend entries and their order, how the legend and titles take room from the diagram, hit
 * testing, the selection hatch and cloning, all on charts drawn to bitmaps. Markers and title text
 * are found by scanning bitmap pixels for a colour. Each test draws the chart before it reads
 * bounds, legend items or hit results, because those reflect the latest draw. The clone test first
 * changes settings by reflection with ChangeSettings, then compares source and clone with
 * AssertCopy. Both walks keep a set of visited objects that is compared by reference.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Native;
using Xunit;
using static Charts.Tests.ChartTestUtils;

namespace Charts.Tests {
	public class LegendTitleHitTestTests {
		/// <summary>
		/// Lime and Magenta are chosen apart from the palette colours, so Centroid can find the
		/// constant line's and the strip's legend markers by colour alone.
		/// </summary>
		static readonly Color LineColor = Color.Lime, StripColor = Color.Magenta;

		// Two bar series, a constant line and a strip, each in a colour of its own.
		static Chart CreateBarChart() {
			Chart chart = CreateChart();
			Series sales = AddSeries(chart, "Sales", ViewType.Bar, "Q1", 12, "Q2", 19);
			Series costs = AddSeries(chart, "Costs", ViewType.Bar, "Q1", 8, "Q2", 11);
			sales.Label.Visible = costs.Label.Visible = false;
			XYDiagram diagram = (XYDiagram)chart.Diagram;
			// Value 14 lies between the Sales values 12 and 19.
			ConstantLine line = new ConstantLine("Target", 14);
			line.Color = LineColor;
			diagram.AxisY.ConstantLines.Add(line);
			// The strip covers values 4 to 6 on the Y axis.
			Strip strip = new Strip("Band", 4, 6);
			strip.Color = StripColor;
			diagram.AxisY.Strips.Add(strip);
			return chart;
		}
		// The centre of the pixels of that colour lying outside the excluded rectangle; null when none.
		static PointF? Centroid(Bitmap bitmap, Color color, Rectangle excluded) {
			// Sums are kept in long because they add one coordinate per matching pixel. For
			// example, matching pixels at (10,20) and (12,24) give (11,22).
			long sx = 0, sy = 0, n = 0;
			for(int x = 0; x < bitmap.Width; x++)
				for(int y = 0; y < bitmap.Height; y++)
					if(!excluded.Contains(x, y) && Near(bitmap.GetPixel(x, y), color, 40)) {
						sx += x; sy += y; n++;
					}
			// With no match, null is returned and callers assert HasValue.
			return n == 0 ? (PointF?)null : new PointF((float)sx / n, (float)sy / n);
		}
		static Rectangle DiagramBounds(Chart chart) {
			return chart.Diagram.Bounds;
		}
		static Rectangle MappingBounds(Chart chart) {
			// This is the rectangle the diagram exposes through IPointTarget, which the tests use
			// as the plot area. It may differ from DiagramBounds.
			return ((IPointTarget)chart.Diagram).Bounds;
		}
		static object HitObject(Chart chart, Point pt) {
			IHitTest hit = chart.HitTestController.HitTest(pt);
			// A point with no hit element yields null rather than a hit.
			return hit == null ? null : hit.Object;
		}
		static void AssertHit(object expected, Chart chart, Point pt) {
			object hit = HitObject(chart, pt);
			// ReferenceEquals requires the very instance expected, not an equal one. The message
			// names the type of each object.
			Assert.True(ReferenceEquals(expected, hit), "at " + pt + " expected " + expected.GetType().Name + ", found " + (hit == null ? "nothing" : hit.GetType().Name));
		}

		// The legend lists the series, then constant lines and strips, with markers in their
		// colours; the direction orders them along its axis.
		[Theory]
		[InlineData(LegendDirection.TopToBottom)]
		[InlineData(LegendDirection.BottomToTop)]
		[InlineData(LegendDirection.LeftToRight)]
		[InlineData(LegendDirection.RightToLeft)]
		public void LegendListsEntriesInTheDirectionsOrder(LegendDirection direction) {
			Chart chart = CreateBarChart();
			// For example, RightToLeft is both horizontal and reversed, so marker X positions must
			// decrease.
			bool horizontal = direction == LegendDirection.LeftToRight || direction == LegendDirection.RightToLeft;
			bool reversed = direction == LegendDirection.BottomToTop || direction == LegendDirection.RightToLeft;
			chart.Legend.Direction = direction;
			if(horizontal) {
				// For side-by-side directions the legend is centred below the diagram.
				chart.Legend.AlignmentHorizontal = LegendAlignmentHorizontal.Center;
				chart.Legend.AlignmentVertical = LegendAlignmentVertical.BottomOutside;
			}
			using(Bitmap bitmap = Draw(chart)) {
				List<string> texts = new List<string>();
				// An item can add several entries through Count, so the loop flattens items into
				// one list of texts.
				foreach(ILegendItem item in chart.Legend.Items.ToArray)
					for(int i = 0; i < item.Count; i++)
						texts.Add(item.GetLegendText(i));
				Assert.Equal(new[] { "Sales", "Costs", "Target", "Band" }, texts);
				Color[] colors = { chart.ActualPalette[0].Color, chart.ActualPalette[1].Color, LineColor, StripColor };
				// Starting at the opposite extreme lets the first marker pass the comparison in
				// either order.
				float previous = reversed ? float.MaxValue : float.MinValue;
				foreach(Color color in colors) {
					PointF? marker = Centroid(bitmap, color, DiagramBounds(chart));
					Assert.True(marker.HasValue, "no legend marker in " + color);
					float position = horizontal ? marker.Value.X : marker.Value.Y;
					// The order is strict: two markers at the same position fail.
					Assert.True(reversed ? position < previous : position > previous, color + " out of order in " + direction);
					previous = position;
				}
			}
		}
		// A ColorEach series has an entry per point, its argument beside a marker in the point's colour.
		[Fact]
		public void ColorEachSeriesHasAnEntryPerPoint() {
			Chart chart = CreateChart();
			Series series = AddSeries(chart, "Sales", ViewType.Bar, "Q1", 12, "Q2", 19, "Q3", 15);
			series.View.ColorEach = true;
			series.Label.Visible = false;
			using(Bitmap bitmap = Draw(chart)) {
				ILegendItem item = series;
				// One series gives three legend entries, one per point.
				Assert.Equal(3, chart.Legend.Items.ActualItemCount);
				Assert.Equal(new[] { "Q1", "Q2", "Q3" }, new[] { item.GetLegendText(0), item.GetLegendText(1), item.GetLegendText(2) });
				float previous = float.MinValue;
				for(int i = 0; i < 3; i++) {
					PointF? marker = Centroid(bitmap, chart.ActualPalette[i].Color, DiagramBounds(chart));
					Assert.True(marker.HasValue && marker.Value.Y > previous, "marker " + i);
					previous = marker.Value.Y;
				}
			}
		}
		// What is hidden from the legend gets no entry; a legend left with none takes no room.
		[Fact]
		public void HiddenItemsGetNoEntryAndAnEmptyLegendTakesNoRoom() {
			Chart chart = CreateBarChart();
			XYDiagram diagram = (XYDiagram)chart.Diagram;
			// The series and the constant line are dropped from the legend by ShowInLegend, while
			// the strip is dropped by being made invisible.
			chart.Series[0].ShowInLegend = false;
			diagram.AxisY.ConstantLines[0].ShowInLegend = false;
			diagram.AxisY.Strips[0].Visible = false;
			// Items and bounds are read only after the draw.
			Draw(chart).Dispose();
			ILegendItem[] items = chart.Legend.Items.ToArray;
			Assert.Equal(new object[] { chart.Series[1] }, items);
			Rectangle withEntry = DiagramBounds(chart);
			chart.Series[1].ShowInLegend = false;
			Draw(chart).Dispose();
			Assert.Empty(chart.Legend.Items.ToArray);
			// Once the last entry is gone, the diagram grows wider, so the legend no longer takes
			// room.
			Assert.True(DiagramBounds(chart).Width > withEntry.Width);
			// Hiding a legend that is already empty leaves the bounds unchanged after the next
			// draw.
			chart.Legend.Visible = false;
			Rectangle empty = DiagramBounds(chart);
			Draw(chart).Dispose();
			Assert.Equal(DiagramBounds(chart), empty);
		}
		// An outside alignment takes the legend's room from that side of the diagram and
		// places it there; an inside one leaves the diagram whole and sits in the plot.
		[Theory]
		[InlineData(LegendAlignmentHorizontal.LeftOutside, LegendAlignmentVertical.Center, "left")]
		[InlineData(LegendAlignmentHorizontal.RightOutside, LegendAlignmentVertical.Center, "right")]
		[InlineData(LegendAlignmentHorizontal.Center, LegendAlignmentVertical.TopOutside, "top")]
		[InlineData(LegendAlignmentHorizontal.Center, LegendAlignmentVertical.BottomOutside, "bottom")]
		[InlineData(LegendAlignmentHorizontal.Right, LegendAlignmentVertical.Top, "inside")]
		public void LegendAlignmentPlacesItAndOutsideOnesShrinkTheDiagram(LegendAlignmentHorizontal h, LegendAlignmentVertical v, string side) {
			Chart chart = CreateBarChart();
			chart.Legend.Visible = false;
			Draw(chart).Dispose();
			// This is the baseline with no legend, against which each alignment's shrink is
			// measured.
			Rectangle whole = DiagramBounds(chart);
			chart.Legend.Visible = true;
			chart.Legend.AlignmentHorizontal = h;
			chart.Legend.AlignmentVertical = v;
			Draw(chart).Dispose();
			Rectangle bounds = DiagramBounds(chart);
			Rectangle mapping = MappingBounds(chart);
			int midX = bounds.Left + bounds.Width / 2, midY = bounds.Top + bounds.Height / 2;
			Point inLegend;
			switch(side) {
				case "left":
					// On the left, the diagram's left edge moves right while its right and top
					// edges stay. Three pixels left of the new edge must then be the legend.
					Assert.True(bounds.Left > whole.Left && bounds.Right == whole.Right && bounds.Top == whole.Top);
					inLegend = new Point(bounds.Left - 3, midY);
					break;
				case "right":
					Assert.True(bounds.Right < whole.Right && bounds.Left == whole.Left && bounds.Bottom == whole.Bottom);
					inLegend = new Point(bounds.Right + 3, midY);
					break;
				case "top":
					Assert.True(bounds.Top > whole.Top && bounds.Bottom == whole.Bottom && bounds.Left == whole.Left);
					inLegend = new Point(midX, bounds.Top - 3);
					break;
				case "bottom":
					Assert.True(bounds.Bottom < whole.Bottom && bounds.Top == whole.Top && bounds.Right == whole.Right);
					inLegend = new Point(midX, bounds.Bottom + 3);
					break;
				default:
					Assert.Equal(whole, bounds);
					// An inside legend aligned Right/Top is probed 14 pixels in from the plot's
					// top-right corner.
					inLegend = new Point(mapping.Right - 14, mapping.Top + 14);
					break;
			}
			AssertHit(chart.Legend, chart, inLegend);
		}
		// A title takes its text's height from its side (turned on the left and right, so
		// there too only the height), and is drawn in that room.
		[Theory]
		[InlineData(ChartTitleDockStyle.Top)]
		[InlineData(ChartTitleDockStyle.Bottom)]
		[InlineData(ChartTitleDockStyle.Left)]
		[InlineData(ChartTitleDockStyle.Right)]
		public void TitleTakesRoomFromItsSideAndIsTurnedOnLeftAndRight(ChartTitleDockStyle dock) {
			Chart chart = CreateBarChart();
			chart.Legend.Visible = false;
			Draw(chart).Dispose();
			Rectangle whole = DiagramBounds(chart);
			ChartTitle title = new ChartTitle();
			title.Text = "Quarterly results";
			title.Dock = dock;
			title.TextColor = Color.Purple;
			chart.Titles.Add(title);
			using(Bitmap bitmap = Draw(chart)) {
				Rectangle bounds = DiagramBounds(chart);
				// The losses in width and in height are added, so whichever side the title takes,
				// cut is the thickness it took. For example, with a font height of 16, cut must
				// lie between 12 and 24.
				int cut = whole.Width - bounds.Width + whole.Height - bounds.Height;
				Assert.InRange(cut, title.Font.Height - 4, title.Font.Height + 8);
				// Room is the strip of the legendless diagram on the docked side, cut pixels
				// thick. For Bottom and Right, it begins at the new diagram edge.
				Rectangle room = whole;
				switch(dock) {
					case ChartTitleDockStyle.Top:
						Assert.Equal(whole.Bottom, bounds.Bottom);
						room.Height = cut;
						break;
					case ChartTitleDockStyle.Bottom:
						Assert.Equal(whole.Top, bounds.Top);
						room.Y = bounds.Bottom;
						room.Height = cut;
						break;
					case ChartTitleDockStyle.Left:
						Assert.Equal(whole.Right, bounds.Right);
						room.Width = cut;
						break;
					case ChartTitleDockStyle.Right:
						Assert.Equal(whole.Left, bounds.Left);
						room.X = bounds.Right;
						room.Width = cut;
						break;
				}
				// The text's ink lies in the room, long along the side.
				int minX = int.MaxValue, maxX = -1, minY = int.MaxValue, maxY = -1;
				// Each purple pixel must lie in the room, and together they give the bounding box
				// of the title's ink.
				for(int x = 0; x < bitmap.Width; x++)
					for(int y = 0; y < bitmap.Height; y++)
						if(Near(bitmap.GetPixel(x, y), Color.Purple, 40)) {
							Assert.True(room.Contains(x, y), "title ink outside its room at " + x + "," + y);
							minX = Math.Min(minX, x); maxX = Math.Max(maxX, x); minY = Math.Min(minY, y); maxY = Math.Max(maxY, y);
						}
				bool turned = dock == ChartTitleDockStyle.Left || dock == ChartTitleDockStyle.Right;
				// The ink must be more than three times longer along its side than across it, so
				// turned text is tall and narrow.
				Assert.True(turned ? maxY - minY > 3 * (maxX - minX) : maxX - minX > 3 * (maxY - minY));
				// The centre of the ink's box must hit the title itself.
				AssertHit(title, chart, new Point((minX + maxX) / 2, (minY + maxY) / 2));
			}
		}
		// The topmost element at a point is found after drawing.
		[Fact]
		public void HitTestFindsTheElementAtAPoint() {
			Chart chart = CreateBarChart();
			ChartTitle title = new ChartTitle();
			chart.Titles.Add(title);
			// Hit testing works on the layout of this draw.
			Draw(chart).Dispose();
			XYDiagram diagram = (XYDiagram)chart.Diagram;
			IPointMapping mapping = diagram;
			Rectangle bounds = DiagramBounds(chart);
			// At argument ±0.15, value 3 lies low inside the Sales bar (Q1 value 12) on the left
			// and the Costs bar (Q1 value 8) on the right.
			AssertHit(chart.Series[0], chart, mapping.GetScreenPoint(-0.15, 3));
			AssertHit(chart.Series[1], chart, mapping.GetScreenPoint(0.15, 3));
			// Value 17 is above both Q1 bars, so only the diagram is hit.
			AssertHit(diagram, chart, mapping.GetScreenPoint(0, 17));
			// The axis line runs along the row of value 0, just below the plot; a tickmark hangs below it at each argument.
			Point between = mapping.GetScreenPoint(0.5, 0), q1 = mapping.GetScreenPoint(0, 0);
			AssertHit(diagram.AxisX, chart, between);
			AssertHit(diagram.AxisX, chart, new Point(q1.X, MappingBounds(chart).Bottom + 2));
			AssertHit(chart.Legend, chart, new Point(bounds.Right + 6, bounds.Top + 16));
			// Half the diagram's top falls inside the title strip above it, and the corner (2,2)
			// hits the chart itself.
			AssertHit(title, chart, new Point(200, bounds.Top / 2));
			AssertHit(chart, chart, new Point(2, 2));
		}
		// The selected series is drawn with the hatch on the next draw; selecting another
		// element, or nothing, gives the earlier one back its plain look.
		[Fact]
		public void SelectedSeriesIsDrawnWithTheHatch() {
			Chart chart = CreateBarChart();
			// The plain bitmap is kept until the end and disposed last.
			Bitmap plain = Draw(chart);
			IPointMapping mapping = (XYDiagram)chart.Diagram;
			Point p1 = mapping.GetScreenPoint(-0.15, 3), p2 = mapping.GetScreenPoint(0.15, 3);
			// The 10x10 boxes hold 100 pixels each, all in the bar's colour when nothing is
			// selected.
			Rectangle sales = new Rectangle(p1.X - 5, p1.Y - 5, 10, 10), costs = new Rectangle(p2.X - 5, p2.Y - 5, 10, 10);
			Color salesColor = chart.ActualPalette[0].Color, costsColor = chart.ActualPalette[1].Color;
			Assert.Equal(100, CountPixels(plain, salesColor, sales));
			chart.SelectHitElement(chart.HitTestController.HitTest(p1));
			using(Bitmap selected = Draw(chart)) {
				// Fewer than 70 of 100 pixels means the hatch covers more than 30 of them.
				Assert.True(CountPixels(selected, salesColor, sales) < 70, "the sales bar is not hatched");
				Assert.Equal(100, CountPixels(selected, costsColor, costs));
			}
			chart.SelectHitElement(chart.HitTestController.HitTest(p2));
			using(Bitmap other = Draw(chart)) {
				Assert.Equal(100, CountPixels(other, salesColor, sales));
				Assert.True(CountPixels(other, costsColor, costs) < 70, "the costs bar is not hatched");
			}
			// Passing null clears the selection.
			chart.SelectHitElement(null);
			using(Bitmap none = Draw(chart))
				Assert.Equal(100, CountPixels(none, costsColor, costs));
			plain.Dispose();
		}

		// Sets each writable public setting of the element and of everything nested in it to a
		// value other than its current one.
		static void ChangeSettings(object element, HashSet<object> seen) {
			// The reference-compared set stops cycles and repeated visits; null elements are
			// skipped.
			if(element == null || !seen.Add(element))
				return;
			foreach(PropertyInfo property in element.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)) {
				// Indexed properties are skipped because GetValue here has no index to pass.
				if(property.GetIndexParameters().Length > 0)
					continue;
				object value = property.GetValue(element);
				// Only settable properties of the types OtherValue knows get a new value. For any
				// other property, including settable nested elements, it returns null and the walk
				// descends instead.
				object other = property.GetSetMethod() != null ? OtherValue(property.PropertyType, value) : null;
				if(other != null) {
					try {
						property.SetValue(element, other);
					}
					catch(TargetInvocationException e) when(e.InnerException is ArgumentException) {
						// A setting whose range leaves out the changed value keeps its own.
					}
				}
				else if(value is ChartElement)
					ChangeSettings(value, seen);
				else if(value is ChartCollectionBase)
					foreach(object item in (IEnumerable)value)
						ChangeSettings(item, seen);
			}
		}
		/// <summary>
		/// Each known type is moved to a value different from its current one. For example, an int
		/// of 5 becomes 8 and a string "a" becomes "ax".
		/// </summary>
		static object OtherValue(Type type, object value) {
			if(type == typeof(bool))
				return !(bool)value;
			if(type == typeof(int))
				return (int)value + 3;
			if(type == typeof(double))
				return (double)value + 0.25;
			if(type == typeof(string))
				return value + "x";
			if(type == typeof(Color))
				return Color.FromArgb(255, 10, 120, 30);
			if(type == typeof(Size))
				return new Size(((Size)value).Width + 2, ((Size)value).Height + 1);
			if(type == typeof(Font))
				return new Font(FontFamily.GenericSerif, ((Font)value).Size + 2);
			if(type.IsEnum) {
				Array values = Enum.GetValues(type);
				// The next enum value in GetValues order is taken, and the last wraps round to the
				// first.
				return values.GetValue((Array.IndexOf(values, value) + 1) % values.Length);
			}
			return null;
		}
		// Walks the public properties of both: nested elements and collections must be copies
		// (other references) with equal settings.
		static void AssertCopy(object source, object copy, string path, HashSet<object> seen) {
			// The walk is keyed on the source, so a shared nested object is compared once.
			if(!seen.Add(source))
				return;
			foreach(PropertyInfo property in source.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)) {
				if(property.GetIndexParameters().Length > 0)
					continue;
				string name = path + "." + property.Name;
				object sourceValue = property.GetValue(source), copyValue = property.GetValue(copy);
				if(sourceValue is ChartElement || sourceValue is ChartCollectionBase) {
					// Nested elements and collections must be present in the copy and must be
					// distinct references before they are compared in depth.
					Assert.True(copyValue != null && !ReferenceEquals(sourceValue, copyValue), name + " is shared or missing");
					if(sourceValue is ChartElement)
						AssertCopy(sourceValue, copyValue, name, seen);
					else {
						// Both collections are copied to arrays so their items can be paired by
						// index.
						object[] sourceItems = new ArrayList((ICollection)sourceValue).ToArray(), copyItems = new ArrayList((ICollection)copyValue).ToArray();
						Assert.True(sourceItems.Length == copyItems.Length, name + " count");
						for(int i = 0; i < sourceItems.Length; i++) {
							Assert.False(ReferenceEquals(sourceItems[i], copyItems[i]), name + "[" + i + "] is shared");
							AssertCopy(sourceItems[i], copyItems[i], name + "[" + i + "]", seen);
						}
					}
				}
				else if(sourceValue is ICollection && copyValue is ICollection)
					Assert.True(((ICollection)sourceValue).Cast<object>().SequenceEqual(((ICollection)copyValue).Cast<object>()), name + " differs");
				else
					Assert.True(Equals(sourceValue, copyValue), name + ": " + sourceValue + " != " + copyValue);
			}
		}
		/// <summary>
		/// Comparison by identity keeps every instance apart even where a type overrides Equals.
		/// RuntimeHelpers.GetHashCode likewise ignores GetHashCode overrides.
		/// </summary>
		class SameReference : IEqualityComparer<object> {
			bool IEqualityComparer<object>.Equals(object x, object y) { return ReferenceEquals(x, y); }
			int IEqualityComparer<object>.GetHashCode(object obj) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj); }
		}
		/// <summary>
		/// Yields a name and an element for each case: the bar chart's parts and the chart itself,
		/// then one series for every ViewType. The Pie case also yields its SimpleDiagram.
		/// </summary>
		public static IEnumerable<object[]> ElementsToClone() {
			// Drawn once, as an axis asks its diagram's bounds when its grid spacing turns automatic.
			Chart chart = CreateBarChart();
			ChartTitle title = new ChartTitle();
			chart.Titles.Add(title);
			Draw(chart).Dispose();
			yield return new object[] { "diagram", chart.Diagram };
			yield return new object[] { "legend", chart.Legend };
			yield return new object[] { "title", title };
			yield return new object[] { "chart", chart };
			foreach(ViewType viewType in Enum.GetValues(typeof(ViewType))) {
				Chart other = CreateChart();
				Series series = new Series(viewType.ToString(), viewType);
				// Points carry four values, so financial views get their values too.
				series.Points.Add(new SeriesPoint("Q1", 10, 14, 11, 13));
				series.Points.Add(new SeriesPoint("Q2", 12, 16, 15, 13));
				other.Series.Add(series);
				Draw(other).Dispose();
				yield return new object[] { viewType.ToString(), series };
				if(viewType == ViewType.Pie)
					yield return new object[] { "simple diagram", other.Diagram };
			}
		}
		// A clone keeps every setting and shares no nested object with its source.
		[Theory]
		[MemberData(nameof(ElementsToClone))]
		public void CloneCopiesEverySettingAndSharesNoNestedObject(string name, ChartElement element) {
			// Settings are changed first, so a clone that only falls back to defaults cannot pass
			// by matching unchanged defaults.
			ChangeSettings(element, new HashSet<object>(new SameReference()));
			AssertCopy(element, element.Clone(), name, new HashSet<object>(new SameReference()));
		}
	}
}
