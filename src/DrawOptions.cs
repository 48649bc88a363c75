/*
 * Holds the drawing settings that custom-draw handlers can read and change for a series or one of
 * its points: a color in the base class, plus marker and shadow for point views and a line style
 * for line views. Each internal constructor copies these from a series view, taking clones of the
 * view's marker, shadow and line style. Clone is a two-step template: CreateInstance makes a blank
 * object of the concrete type, then DeepClone fills it level by level, with each override calling
 * its base first.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using DevExpress.XtraCharts.Native;

namespace DevExpress.XtraCharts {
	public abstract class DrawOptions : ICloneable {
		Color color;
		/// <summary>
		/// Each subclass returns a blank instance of its own type; Clone then calls DeepClone on
		/// that new object, so the override that runs is the one for the new object's type.
		/// </summary>
		protected abstract DrawOptions CreateInstance();

		protected DrawOptions() {}
		protected DrawOptions(SeriesViewBase view) {
			this.color = view.ActualColor;
		}
		
		[Description("Gets or sets the series view or series view point color when implementing custom drawing in the chart control.")]
		public Color Color {
			get { return color; }
			set { color = value; }
		}
		public object Clone() {
			DrawOptions options = CreateInstance();
			options.DeepClone(this);
			return options;
		}
		/// <summary>
		/// Copies only when obj is a DrawOptions; null or any other type leaves this object
		/// unchanged.
		/// </summary>
		protected virtual void DeepClone(object obj) {
			DrawOptions options = obj as DrawOptions;
			if(options != null)
				this.color = options.Color;
		}
	}
	public class PointDrawOptions : DrawOptions {
		SimpleMarker marker;
		Shadow shadow;
		
		[Description("Gets the point series view's marker settings when implementing custom drawing in the chart control.")]
		public SimpleMarker Marker { get { return marker; } }
		[Description("Gets the point series view's shadow settings when implementing custom drawing in the chart control.")]
		public Shadow Shadow { get { return shadow; } }

		internal PointDrawOptions(PointSeriesView view) : base(view) {
			this.marker = CreateMarkerFromPattern(view.PointMarkerOptions);
			this.shadow = (Shadow)view.Shadow.Clone();
		}
		/// <summary>
		/// The view's marker is cloned, and when its fill mode is Empty the clone's fill style is
		/// replaced by the marker fill from the appearance that CommonUtils.GetActualAppearance
		/// returns.
		/// </summary>
		SimpleMarker CreateMarkerFromPattern(SimpleMarker patternMarker) {
			SimpleMarker result = (SimpleMarker)patternMarker.Clone();
			if(patternMarker.FillStyle.FillMode == FillMode.Empty) {
				RootAppearance appearance = CommonUtils.GetActualAppearance(patternMarker);
				MarkerAppearance markerAppearance = appearance.PointSeriesViewAppearance.MarkerAppearance;
				result.FillStyle.Assign(markerAppearance.FillStyle);
			}
			return result;
		}

		/// <summary>
		/// Blank instance for CreateInstance; marker and shadow stay null until DeepClone fills
		/// them.
		/// </summary>
		protected PointDrawOptions() {}
		protected override DrawOptions CreateInstance() {
			return new PointDrawOptions();
		}
		/// <summary>
		/// Clones the source's marker and shadow, so both must be non-null on the source.
		/// </summary>
		protected override void DeepClone(object obj) {
			base.DeepClone(obj);
			PointDrawOptions options = obj as PointDrawOptions;
			if(options != null) {
				this.marker = (SimpleMarker)options.marker.Clone();
				this.shadow = (Shadow)options.shadow.Clone();
			}
		}
	}
	public class LineDrawOptions : PointDrawOptions {
		LineStyle lineStyle;
		/// <summary>
		/// Kept so DeepClone can reapply this view's LineAntialiasing to a cloned line style.
		/// </summary>
		LineSeriesView view;

		[Description("Gets the line series view's marker settings when implementing custom drawing in the chart control.")]
		public Marker Marker { get { return (Marker)base.Marker; } }
		[Description("Gets the line series view's line style settings when implementing custom drawing in the chart control.")]
		public LineStyle LineStyle { get { return lineStyle; } }

		internal LineDrawOptions(LineSeriesView view) : base(view) {
			this.view = view;
			this.lineStyle = (LineStyle)view.LineStyle.Clone();
			lineStyle.SetAntiAliasMode(view.LineAntialiasing);
		}

		protected LineDrawOptions() {}
		protected override DrawOptions CreateInstance() {
			return new LineDrawOptions();
		}
		protected override void DeepClone(object obj) {
			base.DeepClone(obj);
			LineDrawOptions options = obj as LineDrawOptions;
			if(options != null) {
				this.view = options.view;
				this.lineStyle = (LineStyle)options.lineStyle.Clone();
				// Reapplies the source view's antialiasing to the new clone, as the constructor
				// does, and copies the view reference so later clones of this object can do the
				// same.
				lineStyle.SetAntiAliasMode(options.view.LineAntialiasing);
			}
		}
	}
}
