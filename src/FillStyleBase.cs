/*
 * Holds a fill mode and the options object that belongs to it, and makes the brush for a filled
 * shape. Setting FillMode or assigning from another style rebuilds the options. Gradient options
 * come from the subclass, hatch options are created here, and every other mode leaves them null.
 * CreateBrush uses the options' brush when there are options, and otherwise a solid brush in the
 * first color.
 */
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Web.UI;

namespace DevExpress.XtraCharts {
	/// <summary>
	/// Empty means "not set": callers fall back to an appearance's fill, and an Empty style that is
	/// drawn anyway fills solid.
	/// </summary>
	[DesignerSerializer("DevExpress.XtraCharts.Design.ChartItemSerializer,DevExpress.XtraCharts.v6.1", "System.ComponentModel.Design.Serialization.CodeDomSerializer")]
	public abstract class FillStyleBase : ChartElement {
		FillMode fillMode = FillMode.Empty;
		FillOptionsBase options;

		protected FillStyleBase(ChartElement owner) : base(owner) {
		}

		[Description("Gets or sets how the element is filled.")]
		[Category("Appearance")]
		[RefreshProperties(RefreshProperties.All)]
		public FillMode FillMode {
			get { return fillMode; }
			set {
				if(value == fillMode)
					return;
				Changing();
				fillMode = value;
				// The old options are dropped on each mode change, so settings made on them are
				// lost when the mode switches away and back again.
				options = CreateOptions();
				Changed();
			}
		}
		[Description("Gets the settings of the gradient or hatch fill; null for the other fill modes.")]
		[Category("Appearance")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public FillOptionsBase Options { get { return options; } }

		protected abstract FillOptionsBase CreateGradientOptions();
		FillOptionsBase CreateOptions() {
			switch(fillMode) {
				case FillMode.Gradient:
					return CreateGradientOptions();
				case FillMode.Hatch:
					return new HatchFillOptions(this);
				default:
					return null;
			}
		}
		bool ShouldSerializeFillMode() { return fillMode != FillMode.Empty; }
		bool ShouldSerializeOptions() { return options != null; }
		internal bool ShouldSerialize() { return ShouldSerializeFillMode(); }
		protected Brush CreateBrush(GraphicsPath path, RectangleF bounds, Color color, Color color2) {
			return options == null ? new SolidBrush(color) : options.GetBrush(path, bounds, color, color2);
		}
		public override void Assign(ChartElement obj) {
			base.Assign(obj);
			FillStyleBase style = obj as FillStyleBase;
			if(style == null)
				return;
			fillMode = style.fillMode;
			// Options are rebuilt for the copied mode before their settings are copied in, so this
			// style never shares the source's options object.
			options = CreateOptions();
			if(options != null)
				options.Assign(style.options);
		}
	}
}
