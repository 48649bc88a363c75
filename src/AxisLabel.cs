/*
 * Holds one axis's label settings and draws the labels at the axis grid positions. The three steps
 * must run in order. CalcSize measures every non-empty grid text and stores the largest result
 * (doubled when staggered) in size. DrawContent then uses size to push odd labels outward, records
 * each drawn box in textBounds and registers it for hit testing. CalculateDiagramBoundsCorrection
 * passes those boxes on, so it reflects the last DrawContent. Setters raise Changing and Changed
 * only when the value really changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using DevExpress.XtraCharts.Native;

namespace DevExpress.XtraCharts {
	[DesignerSerializer("DevExpress.XtraCharts.Design.ChartItemSerializer,DevExpress.XtraCharts.v6.1", "System.ComponentModel.Design.Serialization.CodeDomSerializer")]
	public class AxisLabel : ChartElement {
		/// <summary>
		/// One shared font instance; ShouldSerializeFont compares against it, so only a changed
		/// font is persisted.
		/// </summary>
		static readonly Font DefaultFont = new Font("Tahoma", 8);
		bool visible = true;
		Font font = DefaultFont;
		/// <summary>
		/// Empty means ActualTextColor takes the axis color from the chart's current appearance.
		/// </summary>
		Color textColor = Color.Empty;
		bool antialiasing = false;
		bool staggered = false;
		/// <summary>
		/// Written by CalcSize and read by DrawContent for the staggered offset, so it is stale
		/// until CalcSize runs.
		/// </summary>
		int size;
		/// <summary>
		/// Cleared and refilled by each DrawContent, then read by CalculateDiagramBoundsCorrection.
		/// </summary>
		List<Rectangle> textBounds = new List<Rectangle>();

		/// <summary>
		/// The owner is cast, so an owner that is not an Axis throws; a null owner, as in a clone
		/// before it is attached, gives null.
		/// </summary>
		Axis Axis { get { return (Axis)Owner; } }
		internal Color ActualTextColor { get { return textColor.IsEmpty ? CommonUtils.GetActualAppearance(this).XYDiagramAppearance.AxisAppearance.Color : textColor; } }
		/// <summary>
		/// The room the labels take across the axis, as found by the last CalcSize.
		/// </summary>
		internal int Size { get { return size; } }

		[DefaultValue(true)]
		[Description("Gets or sets whether the axis labels are visible.")]
		[Category("Appearance")]
		public bool Visible {
			get { return visible; }
			set {
				// An equal value returns before any notification, so assigning the current value
				// causes no redraw.
				if (value == visible)
					return;
				Changing();
				visible = value;
				Changed();
			}
		}
		[Description("Gets or sets the font of the axis labels.")]
		[Category("Appearance")]
		public Font Font {
			get { return font; }
			set {
				// A null font is ignored and the current font is kept.
				if (value == null || value.Equals(font))
					return;
				Changing();
				font = value;
				Changed();
			}
		}
		[Description("Gets or sets the text color of the axis labels.")]
		[Category("Appearance")]
		public Color TextColor {
			get { return textColor; }
			set {
				if (value == textColor)
					return;
				Changing();
				textColor = value;
				Changed();
			}
		}
		[DefaultValue(false)]
		[Description("Gets or sets whether the axis labels are drawn with antialiasing.")]
		[Category("Appearance")]
		public bool Antialiasing {
			get { return antialiasing; }
			set {
				if (value == antialiasing)
					return;
				Changing();
				antialiasing = value;
				Changed();
			}
		}
		[DefaultValue(false)]
		[Description("Gets or sets whether every second label is moved one row further from the axis.")]
		[Category("Appearance")]
		public bool Staggered {
			get { return staggered; }
			set {
				if (value == staggered)
					return;
				Changing();
				staggered = value;
				Changed();
			}
		}

		internal AxisLabel(Axis axis) : base(axis) { }

		bool ShouldSerializeFont() { return !font.Equals(DefaultFont); }
		bool ShouldSerializeTextColor() { return !textColor.IsEmpty; }
		/// <summary>
		/// True as soon as any setting differs from its default (visible true, the default font,
		/// empty color, no antialiasing, no staggering).
		/// </summary>
		internal bool ShouldSerialize() {
			return !visible || ShouldSerializeFont() || ShouldSerializeTextColor() || antialiasing || staggered;
		}
		/// <summary>
		/// Measured unrotated (angle 0), placed relative to point by position.
		/// </summary>
		Rectangle MeasureText(Graphics gr, Point point, string text, NearTextPosition position) {
			return RotatedTextUtils.GetBoundsNearPoint(gr, point, font, text, 0, position);
		}
		/// <summary>
		/// Numeric values go through NumericOptions; date-time and qualitative values are indexes
		/// of the chart's scales.
		/// </summary>
		internal string ConstructText(double value) {
			Chart chart = CommonUtils.GetChart(this);
			// Qualitative and date-time values are indexes, so they are rounded first; Math.Round
			// rounds halves to even, so 2.4 gives 2, 2.5 gives 2 and 2.6 gives 3.
			int index = (int)Math.Round(value);
			if (Axis.ScaleType == ScaleType.Qualitative && chart != null && chart.QuScale != null)
				return chart.QuScale[index];
			if (Axis.ScaleType == ScaleType.DateTime && chart != null && chart.DtScale != null)
				return chart.DtScale[index].ToString("d");
			// Also used when the chart or the matching scale is null.
			return Axis.NumericOptions.FormatValue(value);
		}
		internal int CalcSize(Graphics gr) {
			// Reset first so a hidden label reports 0.
			size = 0;
			// Each text is measured at the origin, and Axis.GetTextSize picks the extent that
			// counts for this axis; the largest over all texts is kept.
			if (visible)
				foreach (string text in Axis.GridInfo.GridTexts.Texts)
					if (!string.IsNullOrEmpty(text))
						size = Math.Max(size, Axis.GetTextSize(MeasureText(gr, Point.Empty, text, NearTextPosition.Bottom)));
			// Staggered labels need two rows, so a largest extent of 14 becomes 28.
			if (staggered)
				size *= 2;
			return size;
		}
		internal void DrawContent(Graphics gr) {
			// Cleared before the visibility check so a hidden label leaves no old boxes for the
			// bounds correction.
			textBounds.Clear();
			if (!visible)
				return;
			AxisGridTexts texts = Axis.GridInfo.GridTexts;
			NearTextPosition position = Axis.GetNearTextPosition();
			IHitTest hitTest = Axis;
			// Both the brush and the format are disposed after the loop; the format is a clone, so
			// the shared GenericDefault instance is never disposed here.
			using (Brush brush = GraphicUtils.CreateBrush(hitTest.State, ActualTextColor))
			using (StringFormat format = (StringFormat)StringFormat.GenericDefault.Clone()) {
				// i also counts the empty texts that are skipped, so they still decide which
				// labels are odd.
				for (int i = 0; i < texts.Count; i++) {
					if (string.IsNullOrEmpty(texts[i].Text))
						continue;
					// Odd indexes move out by half the doubled size, which is one row: size 28
					// gives 14 for i = 1 and 3, and 0 for even i.
					int staggeredOffset = staggered && i % 2 == 1 ? size / 2 : 0;
					Point point = Axis.GetScreenPoint(texts[i].ValueOfLocation, Axis.AxisPos, 0, Axis.GetAxisLabelOffset(staggeredOffset));
					Rectangle rect = MeasureText(gr, point, texts[i].Text, position);
					textBounds.Add(rect);
					// Registering each box makes a hit on the label text report the axis.
					Axis.Diagram.Chart.HitTestController.Register(new HitTestParams(hitTest, rect));
					// A state other than normal is passed as a flag, so the text can be drawn
					// differently while the axis is hit.
					RotatedTextUtils.DrawRotatedStringNearPoint(gr, texts[i].Text, font, brush, point, position, format, 0, !hitTest.State.Normal, antialiasing);
				}
			}
		}
		/// <summary>
		/// Adds how far the labels drawn last stick out of the correction bounds.
		/// </summary>
		internal void CalculateDiagramBoundsCorrection(RectangleCorrection rectCorrection) {
			// Uses the boxes from the last DrawContent, so it must come after drawing; a hidden
			// label adds nothing.
			if (visible)
				rectCorrection.Update(textBounds.ToArray());
		}
		protected override ChartElement CreateObjectForClone() {
			// Made with no owner; Clone then fills it through Assign.
			return new AxisLabel(null);
		}
		/// <summary>
		/// Copies only the settings. size and textBounds are left to the next CalcSize and
		/// DrawContent, and the font is shared by reference.
		/// </summary>
		public override void Assign(ChartElement obj) {
			base.Assign(obj);
			AxisLabel label = obj as AxisLabel;
			if (label == null)
				return;
			visible = label.visible;
			font = label.font;
			textColor = label.textColor;
			antialiasing = label.antialiasing;
			staggered = label.staggered;
		}
		public override string ToString() {
			return "(AxisLabel)";
		}
	}
}
