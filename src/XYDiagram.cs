/*
 * Maps (argument, value) pairs onto the screen for a two-axis chart, and holds the appearance
 * settings of the diagram's background and border. A point first becomes an interim point,
 * measured from the bottom-left of the mapping bounds and scaled by each axis range's factor.
 * Engine2D then turns it into a screen point using the rotation, axis reversal and the screen's
 * downward Y. The mapping bounds come from the view info, so screen mapping is only meaningful
 * once a view info exists. Unset colors and fill fall back to the current appearance, and only
 * non-default values are serialized.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using System.Web.UI;

using DevExpress.XtraCharts.Native;

namespace DevExpress.XtraCharts {
	[TypeConverter(typeof(TypeConverter)), DesignerSerializer("DevExpress.XtraCharts.Design.ChartItemSerializer,DevExpress.XtraCharts.v6.1", "System.ComponentModel.Design.Serialization.CodeDomSerializer")]
	public class XYDiagram : Diagram, IPointMapping, IPointTarget, ISupportInitialize {
		#region Engine2D
		/// <summary>
		/// Builds one GDI+ matrix whose steps are appended in the order rotate, reverse, then move
		/// to screen space. The order matters: the reversals assume axes that have already been
		/// swapped, and the final flip must come last.
		/// </summary>
		class Engine2D : IDisposable {
			Matrix matrix = new Matrix();

			public Engine2D(XYDiagram diagram) {
				Rectangle bounds = ((IPointTarget)diagram).Bounds;
				// When rotated, the argument runs along the vertical. The reversals below
				// therefore swap roles, so a reversed X axis flips vertically and a reversed Y
				// axis flips horizontally.
				if(diagram.rotated)
					Rotate(bounds);
				if(diagram.rotated) {
					if(diagram.axisX.Reverse)
						VerticalReverse(bounds);
					if(diagram.axisY.Reverse)
						HorizontalReverse(bounds);
				} else {
					if(diagram.axisX.Reverse)
						HorizontalReverse(bounds);
					if(diagram.axisY.Reverse)
						VerticalReverse(bounds);
				}
				TranslateToScreen(bounds);
			}

			void Rotate(Rectangle bounds) {
				// The mirror followed by a −90° turn about the origin swaps the two interim
				// coordinates. This is consistent with GetInterimX measuring the argument against
				// the height when rotated.
				matrix.Scale(-1, 1, MatrixOrder.Append);
				matrix.RotateAt(-90, new PointF(0, 0), MatrixOrder.Append);
			}

			void VerticalReverse(Rectangle bounds) {
				// Mirrors y within 0..Height. For example, with Height 50, an interim y of 10
				// becomes 40.
				matrix.Scale(1, -1, MatrixOrder.Append);
				matrix.Translate(0, bounds.Height, MatrixOrder.Append);
			}

			void HorizontalReverse(Rectangle bounds) {
				matrix.Scale(-1, 1, MatrixOrder.Append);
				matrix.Translate(bounds.Width, 0, MatrixOrder.Append);
			}

			void TranslateToScreen(Rectangle bounds) {
				// Interim y grows upward, while screen y grows downward. With Left 10, Bottom 70
				// and no rotation or reversal, interim (30, 10) becomes screen (40, 60).
				matrix.Scale(1, -1, MatrixOrder.Append);
				matrix.Translate(bounds.Left, bounds.Bottom, MatrixOrder.Append);
			}

			public Point[] Transform(Point[] points) {
				// Transforms a clone, so the caller's array is left unchanged.
				Point[] res = (Point[])points.Clone();
				matrix.TransformPoints(res);
				return res;
			}

			public void Dispose() {
				matrix.Dispose();
			}
		}
		#endregion

		AxisX axisX;
		AxisY axisY;
		bool rotated = false;
		RectangleFillStyle fillStyle;
		Shadow shadow;
		BackgroundImage backImage;
		Color backColor = Color.Empty;

		#region IPointMapping Members
		Rectangle IPointTarget.Bounds {
			// Empty until the first draw has built a view info.
			get { return ViewInfo != null ? MappingBounds : Rectangle.Empty; }
			set {}
		}

		bool IPointMapping.Rotated { get { return rotated; } }

		Point IPointMapping.GetScreenPoint(double argument, double value) {
			return GetScreenPoint(argument, value, 0, 0);
		}

		/// <summary>
		/// Both axis ranges are recomputed from the same series set before factors are taken from
		/// them.
		/// </summary>
		void IPointMapping.UpdateRanges(Series[] actualSeries) {
			axisX.Range.Update(actualSeries);
			axisY.Range.Update(actualSeries);
		}

		double IPointMapping.CorrectAngle(double angle) {
			// Adjusts an angle measured in interim space to the on-screen orientation. For
			// example, when rotated with no reversal, an angle of 0 becomes π/2.
			if(rotated) {
				angle = (Math.PI / 2) - angle;
				if(axisX.Reverse)
					angle = -angle;
				if(axisY.Reverse)
					angle = Math.PI - angle;
			} else {
				if(axisX.Reverse)
					angle = Math.PI - angle;
				if(axisY.Reverse)
					angle = -angle;
			}
			return angle;
		}

		Point[] IPointMapping.InterimPoints2ScreenPoints(Point[] points) {
			// A new matrix is built for every call, so it always reflects the current rotation,
			// reversal and bounds. It is disposed when the call returns.
			using (XYDiagram.Engine2D engine = new Engine2D(this))
				return engine.Transform(points);
		}

		Point IPointMapping.GetInterimPoint(double argument, double value) {
			return GetInterimPoint(argument, value, 0, 0);
		}

		/// <summary>
		/// Shifts a point along the argument direction. Without rotation, an offset of 5 moves X by
		/// +5, or by −5 on a reversed X axis. When rotated, it moves Y by −5, which is upward on
		/// screen, or by +5 when reversed.
		/// </summary>
		Point IPointMapping.ApplyOffset(Point point, int offset) {
			if(rotated)
				point.Y = point.Y + (axisX.Reverse ? offset : -offset);
			else
				point.X = point.X + (axisX.Reverse ? -offset : offset);
			return point;
		}
		#endregion

		#region ISupportInitialize implementation
		void ISupportInitialize.BeginInit() {
			this.loading = true;
		}
		void ISupportInitialize.EndInit() {
			this.loading = false;
		}
		#endregion

		Native.XYDiagramAppearance Appearance { get { return CommonUtils.GetActualAppearance(this).XYDiagramAppearance; } }
		protected Native.XYDiagramViewInfo ViewInfo { get { return (Native.XYDiagramViewInfo)base.ViewInfo; } }
		/// <summary>
		/// Throws if no view info has been built yet. Callers that may run earlier go through
		/// IPointTarget.Bounds, which guards against this.
		/// </summary>
		Rectangle MappingBounds { get { return ViewInfo.ActualBounds; } }
		internal ScaleType ScaleTypeX {
			get {
				Debug.Assert(ViewInfo != null, "ViewInfo can't be null");
				return ViewInfo.ScaleTypeX;
			}
		}

		Color borderColor = Color.Empty;
		bool loading = false;
		Native.RectangleCorrection mappingBoundsCorrection = null;

		[Description("Gets or sets the diagram's border color.")]
		[RefreshPropertiesAttribute(RefreshProperties.All)]
		[Category("Appearance")]
		public Color BorderColor {
			get { return borderColor; }
			set {
				Changing();
				borderColor = value;
				Changed();
			}
		}

		[Category("Appearance")]
		[RefreshPropertiesAttribute(RefreshProperties.All)]
		[Description("Gets or sets whether the diagram's border is visible.")]
		[DefaultValue(true)]
		public bool BorderVisible {
			get { return borderVisible; }
			set {
				Changing();
				borderVisible = value;
				Changed();
			}
		}
		bool borderVisible = true;

		[Description("Gets the X Axis.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Category("Elements")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public AxisX AxisX { get { return axisX; } }

		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Gets the Y Axis.")]
		[Category("Elements")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public AxisY AxisY { get { return axisY; } }

		[Category("Behavior")]
		[Description("Gets or sets whether the diagram is rotated.")]
		[DefaultValue(false)]
		[RefreshPropertiesAttribute(RefreshProperties.All)]
		public bool Rotated {
			get { return rotated; }
			set {
				if(value != rotated) {
					Changing();
					rotated = value;
					Changed();
				}
			}
		}

		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[Description("Gets the diagram's background fill style.")]
		public RectangleFillStyle FillStyle { get { return fillStyle; } }

		[RefreshPropertiesAttribute(RefreshProperties.All)]
		[Description("Gets or sets the diagram's background color.")]
		[Category("Appearance")]
		public Color BackColor {
			get { return backColor; }
			set {
				Changing();
				backColor = value;
				Changed();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Gets the diagram's shadow settings.")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Category("Appearance")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public Shadow Shadow { get { return shadow; } }

		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets the background image settings.")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public BackgroundImage BackImage { get { return backImage; } }

		internal Color ActualBackColor { get { return backColor != Color.Empty ? backColor : Appearance.BackColor; } }
		internal Color ActualBorderColor { get { return borderColor != Color.Empty ? borderColor : Appearance.BorderColor; } }
		internal RectangleFillStyle ActualFillStyle { get { return fillStyle.FillMode != FillMode.Empty ? fillStyle : Appearance.FillStyle; } }
		internal Native.RectangleCorrection MappingBoundsCorrection {
			get { return mappingBoundsCorrection; }
			// Assigning null clears the correction, and the first non-null value is stored as is.
			// After that, each non-null value is merged into the existing correction through Add
			// and does not replace it.
			set { if(mappingBoundsCorrection == null || value == null) mappingBoundsCorrection = value; else mappingBoundsCorrection.Add(value); }
		}

		/// <summary>
		/// Loading is true between BeginInit and EndInit, or whenever the base reports loading.
		/// </summary>
		protected internal override bool Loading { get { return loading || base.Loading; } }
		public XYDiagram() {
			axisX = new AxisX(this);
			axisY = new AxisY(this);
			fillStyle = new RectangleFillStyle(this);
			shadow = new Shadow(this);
			backImage = new BackgroundImage(this);
		}

		bool ShouldSerializeBorderColor() {
			return !borderColor.IsEmpty;
		}

		bool ShouldSerializeBorderVisible() {
			return borderVisible == false;
		}

		bool ShouldSerializeRotated() {
			return rotated == true;
		}

		bool ShouldSerializeBackColor() {
			return !backColor.IsEmpty;
		}

		internal Point GetScreenPoint(double argument, double value, int argumentOffset, int valueOffset) {
			Point point = GetInterimPoint(argument, value, argumentOffset, valueOffset);
			// Each call builds a fresh Engine2D through InterimPoints2ScreenPoints, so mapping
			// many points one by one rebuilds the matrix for each point.
			Point[] points = ((IPointMapping)this).InterimPoints2ScreenPoints(new Point[] { point });
			return points[0];
		}

		protected internal override bool ShouldSerialize() {
			return base.ShouldSerialize() ||
				ShouldSerializeBorderColor() ||
				ShouldSerializeBorderVisible() ||
				ShouldSerializeRotated() ||
				ShouldSerializeBackColor() ||
				axisX.ShouldSerialize() ||
				axisY.ShouldSerialize() ||
				fillStyle.ShouldSerialize() ||
				shadow.ShouldSerialize() ||
				backImage.ShouldSerialize();
		}

		/// <summary>
		/// Positive infinity clamps to the full length of the axis and negative infinity clamps to
		/// 0, without consulting the range. Any other argument is scaled by the range factor. For
		/// example, a factor of 0.25 against a width of 200 gives 50.
		/// </summary>
		double GetInterimX(double argument, int argumentOffset) {
			if(double.IsPositiveInfinity(argument))
				return rotated ? MappingBounds.Height : MappingBounds.Width;
			if(double.IsNegativeInfinity(argument))
				return 0;

			double factor = axisX.Range.CalcFactor(argument);
			return rotated ? MappingBounds.Height * factor : MappingBounds.Width * factor;
		}

		double GetInterimY(double value, int valueOffset) {
			if(double.IsPositiveInfinity(value))
				return rotated ? MappingBounds.Width : MappingBounds.Height;
			if(double.IsNegativeInfinity(value))
				return 0;
	   
			double factor = axisY.Range.CalcFactor(value);
			return rotated ? MappingBounds.Width * factor : MappingBounds.Height * factor;
		}

		Point GetInterimPoint(double argument, double value, int argumentOffset, int valueOffset) {
			double x = GetInterimX(argument, argumentOffset); 
			double y = GetInterimY(value, valueOffset);
			// The offsets are added after rounding, as whole pixels. For example, x = 49.6 with
			// argumentOffset 3 gives 53.
			int ix = (int)Math.Round(x) + argumentOffset;
			int iy = (int)Math.Round(y) + valueOffset;
			return new Point(ix, iy);
		}

		protected override bool TestHit(Point pt, Rectangle drawBounds) {
			// Any point within the drawn bounds counts as a hit.
			return drawBounds.Contains(pt);
		}

		protected override Native.DiagramViewInfo CreateViewInfo(Rectangle bounds, Series[] actualSeries) {
			return new Native.XYDiagramViewInfo(this, bounds, actualSeries);
		}

		protected internal override bool Contains(object obj) {
			// Matches the two axes themselves, or any element the axes report as contained.
			return obj == this.axisX || obj == this.axisY || this.axisX.Contains(obj) || this.axisY.Contains(obj);
		}

		protected internal override void RegisterLegendItems(Legend legend) {
			Debug.Assert(legend != null, "legend can't be null");
			// Constant lines and strips of both axes become legend items, registered in this fixed
			// order.
			legend.Items.Register(this.axisX.ConstantLines);
			legend.Items.Register(this.axisY.ConstantLines);
			legend.Items.Register(this.axisX.Strips);
			legend.Items.Register(this.axisY.Strips);
		}

		protected override ChartElement CreateObjectForClone() {
			return new XYDiagram();
		}

		protected override void Dispose(bool disposing) {
			// Each owned element is released and nulled only once, because the IsDisposed guard
			// skips a repeated call. The base Dispose runs in every case.
			if(disposing && !IsDisposed) {
				if(fillStyle != null) {
					fillStyle.Dispose();
					fillStyle = null;
				}
				if(backImage != null) {
					backImage.Dispose();
					backImage = null;
				}
				if(axisX != null) {
					axisX.Dispose();
					axisX = null;
				}
				if(axisY != null) {
					axisY.Dispose();
					axisY = null;
				}
			} base.Dispose(disposing);
		}

		/// <summary>
		/// Nested elements are filled through their own Assign, so the existing axis, fill, shadow
		/// and image instances stay owned by this diagram. The scalar fields are copied without
		/// raising change notifications.
		/// </summary>
		public override void Assign(ChartElement obj) {
			base.Assign(obj);
			XYDiagram diagram = obj as XYDiagram;
			if (diagram == null)
				return;
			borderColor = diagram.borderColor;
			borderVisible = diagram.borderVisible;
			axisX.Assign(diagram.axisX);
			axisY.Assign(diagram.axisY);
			rotated = diagram.rotated;
			fillStyle.Assign(diagram.fillStyle);
			backColor = diagram.backColor;
			shadow.Assign(diagram.shadow);
			backImage.Assign(diagram.backImage);
		}

		#region TypeConverter
		/// <summary>
		/// Lets designers write this diagram as a parameterless constructor call. Passing false for
		/// isComplete means its axes and other properties are serialized separately.
		/// </summary>
		internal class TypeConverter : System.ComponentModel.TypeConverter {
			public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType) {
				if (destinationType == typeof(InstanceDescriptor)) {
					return true;
				}
				return base.CanConvertTo(context, destinationType);
			}
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType) {
				if (destinationType == typeof(InstanceDescriptor)) {
					ConstructorInfo info = typeof(XYDiagram).GetConstructor(new Type[] { });
					return new InstanceDescriptor(info, null, false);
				}
				return base.ConvertTo(context, culture, value, destinationType);
			}
		}
		#endregion
	}
}
