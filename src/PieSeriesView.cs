/*
 * Settings and drawing helpers of a pie series: rotation, shape, size, border, fill and percent
 * options, with each setter skipping equal values and wrapping the change in Changing and Changed.
 * CalcNormValuesAndSum computes the slices' shares, and GetPointText uses it to print a point's
 * share through the percent options, so every label call recomputes the whole sum.
 * DrawAdditionalContent and GetBorderPen read the series' hit-test state, so a hot or selected pie
 * gets a hatch overlay and a thicker border.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Web.UI;
using DevExpress.XtraCharts.Native;

namespace DevExpress.XtraCharts {
	/// <summary>
	/// One pie per series on the simple diagram; each point is a slice whose share is its value
	/// over the sum of the positive values.
	/// </summary>
	public class PieSeriesView : SeriesViewBase {
		/// <summary>
		/// Both are percentages: 100 gives a pie as high as it is wide that fills all of its room.
		/// </summary>
		const double DefaultHeightToWidthRatio = 100, DefaultSizeAsPercentage = 100;
		int rotation;
		double heightToWidthRatio = DefaultHeightToWidthRatio;
		double sizeAsPercentage = DefaultSizeAsPercentage;
		CustomBorder border;
		PolygonFillStyle fillStyle;
		PointOptions pointOptions;

		public PieSeriesView() {
			// The border colour starts out white; GetBorderPen falls back to black only when the
			// colour is Empty.
			border = new CustomBorder(this, true, Color.White);
			fillStyle = new PolygonFillStyle(this);
			pointOptions = new PointOptions(this);
			ColorEach = true;
		}

		[Category("Behavior"), Description("Gets or sets the angle, in degrees counter-clockwise from the right, at which the first slice starts.")]
		public int Rotation {
			get { return rotation; }
			set {
				if (value == rotation) return;
				Changing();
				rotation = value;
				Changed();
			}
		}
		[Category("Behavior"), Description("Gets or sets the pie's height as a percentage of its width.")]
		public double HeightToWidthRatio {
			get { return heightToWidthRatio; }
			set {
				if (value == heightToWidthRatio) return;
				Changing();
				heightToWidthRatio = value;
				Changed();
			}
		}
		[Category("Behavior"), Description("Gets or sets the pie's size as a percentage of the room it may take (from above 0 to 100).")]
		public double SizeAsPercentage {
			get { return sizeAsPercentage; }
			set {
				if (value == sizeAsPercentage) return;
				Changing();
				sizeAsPercentage = value;
				Changed();
			}
		}
		[Category("Appearance"), Description("Gets the border settings of the slices.")]
		[TypeConverter(typeof(ExpandableObjectConverter)), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public CustomBorder Border { get { return border; } }
		[Category("Appearance"), Description("Gets the fill style of the slices; Empty takes the appearance's.")]
		[TypeConverter(typeof(ExpandableObjectConverter)), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public PolygonFillStyle FillStyle { get { return fillStyle; } }
		[Category("Behavior"), Description("Gets the settings that show the labels' values as percentages of the sum.")]
		[TypeConverter(typeof(ExpandableObjectConverter)), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public PointOptions PointOptions { get { return pointOptions; } }

		internal PieSeriesLabel Label { get { return (PieSeriesLabel)Series.Label; } }
		internal PolygonFillStyle ActualFillStyle {
			// An Empty fill mode defers to the current appearance's marker fill, so slices follow
			// the selected appearance.
			get { return fillStyle.FillMode != FillMode.Empty ? fillStyle : CommonUtils.GetActualAppearance(this).PointSeriesViewAppearance.MarkerAppearance.FillStyle; }
		}
		internal override Type DiagramType { get { return typeof(SimpleDiagram); } }

		/// <summary>
		/// Negative values take no room. With no positive value every slice is empty and the view
		/// info shows its warning instead.
		/// </summary>
		internal void CalcNormValuesAndSum(out double[] normValues, out double normSum) {
			normValues = new double[Series.ActualPoints.Count];
			normSum = 0;
			for (int i = 0; i < normValues.Length; i++) {
				// Uses only the first value of each point. Example: values 3, -2 and 1 give 3, 0
				// and 1 with a sum of 4, so the shares are 0.75, 0 and 0.25.
				normValues[i] = Math.Max(0, Series.ActualPoints[i][0]);
				normSum += normValues[i];
			}
			// A sum of 1 keeps later divisions finite, and every share then comes out as 0.
			if (normSum == 0)
				normSum = 1;
		}
		internal void DrawAdditionalContent(Graphics gr, Pie pie) {
			HitTestState state = ((IHitTest)Series).State;
			// In the normal state nothing extra is drawn; otherwise the hatch brush is laid over
			// the pie's content and disposed straight after.
			Brush hatchBrush = state.Normal ? null : state.HatchBrush;
			if (hatchBrush != null)
				using (hatchBrush)
					pie.FillContent(gr, hatchBrush);
		}
		/// <summary>
		/// Null when the border takes no room; a hot or selected series gets one pixel more.
		/// </summary>
		internal Pen GetBorderPen(int thickness, CustomBorder border) {
			// The caller owns the returned pen and has to dispose it.
			int actualThickness = border.CalcActualThickness(((IHitTest)Series).State, true, thickness);
			return actualThickness > 0 ? new Pen(border.Color.IsEmpty ? Color.Black : border.Color, actualThickness) : null;
		}
		internal override string GetPointText(int pointIndex) {
			// With ValueAsPercent off the base text is used; otherwise every call recomputes all
			// shares, which costs one pass over the points for each label.
			if (!pointOptions.PercentOptions.ValueAsPercent)
				return base.GetPointText(pointIndex);
			double[] normValues;
			double normSum;
			CalcNormValuesAndSum(out normValues, out normSum);
			// Example: with values 1 and 3, the second label shows 3 / 4 = 0.75, formatted as
			// "75.00%" at the default precision.
			return pointOptions.PercentOptions.FormatShare(normValues[pointIndex] / normSum);
		}
		protected internal override SeriesViewInfoBase CreateSeriesViewInfo() {
			return new PieSeriesViewInfo(this);
		}
		protected internal override SimpleSeriesLabel CreateSeriesLabel() {
			return new PieSeriesLabel();
		}
		/// <summary>
		/// A setting is serialized only when it is off its default; border, fill and point options
		/// each decide for themselves.
		/// </summary>
		bool ShouldSerializeRotation() { return rotation != 0; }
		bool ShouldSerializeHeightToWidthRatio() { return heightToWidthRatio != DefaultHeightToWidthRatio; }
		bool ShouldSerializeSizeAsPercentage() { return sizeAsPercentage != DefaultSizeAsPercentage; }
		bool ShouldSerializeBorder() { return border.ShouldSerialize(); }
		bool ShouldSerializeFillStyle() { return fillStyle.ShouldSerialize(); }
		bool ShouldSerializePointOptions() { return pointOptions.ShouldSerialize(); }
		protected override ChartElement CreateObjectForClone() {
			return new PieSeriesView();
		}
		/// <summary>
		/// Value fields are copied without notification; border, fill and point options are
		/// assigned into this view's own objects, so those instances are kept rather than replaced.
		/// </summary>
		public override void Assign(ChartElement obj) {
			base.Assign(obj);
			PieSeriesView view = obj as PieSeriesView;
			if (view == null) return;
			rotation = view.rotation;
			heightToWidthRatio = view.heightToWidthRatio;
			sizeAsPercentage = view.sizeAsPercentage;
			border.Assign(view.border);
			fillStyle.Assign(view.fillStyle);
			pointOptions.Assign(view.pointOptions);
		}
	}
}
