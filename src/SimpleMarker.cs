/*
 * Holds the appearance of a series point marker as a chart element: its shape, size, visibility,
 * border, star point count and fill. Each setter returns early on an equal value and otherwise
 * wraps the write in Changing and Changed. Assign copies the fields directly, without those calls.
 * ShouldSerialize reports whether any setting differs from its initial value, so an untouched
 * marker can be left out of designer code.
 */
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Web.UI;

namespace DevExpress.XtraCharts {
	[DesignerSerializer("DevExpress.XtraCharts.Design.ChartItemSerializer,DevExpress.XtraCharts.v6.1", "System.ComponentModel.Design.Serialization.CodeDomSerializer")]
	public class SimpleMarker : ChartElement {
		MarkerKind kind = MarkerKind.Circle;
		/// <summary>
		/// The initial 8 is repeated in the DefaultValue attribute and in ShouldSerialize, so a
		/// change to one of the three needs the same change in the other two.
		/// </summary>
		int size = 8;
		bool visible = true;
		bool borderVisible = true;
		Color borderColor = Color.Empty;
		int starPointCount = 5;
		PolygonFillStyle fillStyle;

		internal SimpleMarker(ChartElement owner) : base(owner) {
			// The fill style is created once, with this marker as its owner. FillStyle has no
			// setter, so Assign copies into this instance instead of replacing it.
			fillStyle = new PolygonFillStyle(this);
		}

		[Description("Gets or sets the shape of the marker.")]
		[Category("Appearance")]
		[DefaultValue(MarkerKind.Circle)]
		[RefreshProperties(RefreshProperties.All)]
		public MarkerKind Kind {
			get { return kind; }
			set {
				if(value == kind)
					return;
				Changing();
				kind = value;
				Changed();
			}
		}
		[Description("Gets or sets the size of the marker in pixels.")]
		[Category("Appearance")]
		[DefaultValue(8)]
		public int Size {
			get { return size; }
			set {
				if(value == size)
					return;
				Changing();
				size = value;
				Changed();
			}
		}
		[Description("Gets or sets whether the marker is visible.")]
		[Category("Appearance")]
		[DefaultValue(true)]
		public bool Visible {
			get { return visible; }
			set {
				if(value == visible)
					return;
				Changing();
				visible = value;
				Changed();
			}
		}
		[Description("Gets or sets whether the marker's border is visible.")]
		[Category("Appearance")]
		[DefaultValue(true)]
		public bool BorderVisible {
			get { return borderVisible; }
			set {
				if(value == borderVisible)
					return;
				Changing();
				borderVisible = value;
				Changed();
			}
		}
		[Description("Gets or sets the color of the marker's border; empty for a color derived from the marker's.")]
		[Category("Appearance")]
		public Color BorderColor {
			get { return borderColor; }
			set {
				if(value == borderColor)
					return;
				Changing();
				borderColor = value;
				Changed();
			}
		}
		[Description("Gets or sets the number of points of a star marker (3 to 100).")]
		[Category("Appearance")]
		[DefaultValue(5)]
		[TypeConverter(typeof(Design.StarPointCountConverter))]
		public int StarPointCount {
			get { return starPointCount; }
			set {
				if(value == starPointCount)
					return;
				Changing();
				starPointCount = value;
				Changed();
			}
		}
		[Description("Gets the fill style of the marker.")]
		[Category("Appearance")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public PolygonFillStyle FillStyle { get { return fillStyle; } }

		/// <summary>
		/// BorderColor has no DefaultValue attribute, so designer serialization uses this
		/// ShouldSerialize method, found by its name, and writes the color only when it is not
		/// empty.
		/// </summary>
		bool ShouldSerializeBorderColor() { return !borderColor.IsEmpty; }
		internal bool ShouldSerialize() {
			return kind != MarkerKind.Circle || size != 8 || !visible || !borderVisible || ShouldSerializeBorderColor() ||
				starPointCount != 5 || fillStyle.ShouldSerialize();
		}
		/// <summary>
		/// Gives a marker with no owner and the initial settings, for cloning.
		/// </summary>
		protected override ChartElement CreateObjectForClone() { return new SimpleMarker(null); }
		public override void Assign(ChartElement obj) {
			base.Assign(obj);
			SimpleMarker marker = obj as SimpleMarker;
			if(marker == null)
				return;
			kind = marker.kind;
			size = marker.size;
			visible = marker.visible;
			borderVisible = marker.borderVisible;
			borderColor = marker.borderColor;
			starPointCount = marker.starPointCount;
			// The fill style is assigned in place, so this marker keeps its own PolygonFillStyle
			// instance.
			fillStyle.Assign(marker.fillStyle);
		}
	}
}
