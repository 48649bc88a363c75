/*
 * Settings shared by views whose points carry four price values: line thickness, the length of the
 * open and close marks, colouring of falling points, and a shadow. Each setter ignores an equal
 * value and brackets a real change with Changing and Changed. The view asks for an XY diagram and
 * names its values after StockLevel. It relies on the series label being the StockSeriesLabel that
 * CreateSeriesLabel supplies.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;

namespace DevExpress.XtraCharts {
	/// <summary>
	/// Points of four values, in the order of StockLevel: low, high, open, close.
	/// </summary>
	public abstract class FinancialSeriesViewBase : SeriesViewBase {
		const int DefaultLineThickness = 2;
		const double DefaultLevelLineLength = 0.2;
		int lineThickness = DefaultLineThickness;
		double levelLineLength = DefaultLevelLineLength;
		/// <summary>
		/// Both nested settings objects are created once in the constructor and never replaced, so
		/// Assign copies into them.
		/// </summary>
		ReductionStockOptions reductionOptions;
		Shadow shadow;

		protected FinancialSeriesViewBase() {
			reductionOptions = new ReductionStockOptions(this);
			shadow = new Shadow(this);
		}

		[Category("Appearance"), Description("Gets or sets the thickness of the lines, in pixels.")]
		public int LineThickness {
			get { return lineThickness; }
			set {
				if (value == lineThickness) return;
				Changing();
				lineThickness = value;
				Changed();
			}
		}
		[Category("Appearance"), Description("Gets or sets the length of the open and close marks, in argument axis units.")]
		public double LevelLineLength {
			get { return levelLineLength; }
			set {
				if (value == levelLineLength) return;
				Changing();
				levelLineLength = value;
				Changed();
			}
		}
		[Category("Appearance"), Description("Gets the settings that colour the points whose value falls.")]
		[TypeConverter(typeof(ExpandableObjectConverter)), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public ReductionStockOptions ReductionOptions { get { return reductionOptions; } }
		[Category("Appearance"), Description("Gets the shadow settings.")]
		[TypeConverter(typeof(ExpandableObjectConverter)), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public Shadow Shadow { get { return shadow; } }

		/// <summary>
		/// The cast throws InvalidCastException if the series label is anything other than a
		/// StockSeriesLabel.
		/// </summary>
		internal StockSeriesLabel Label { get { return (StockSeriesLabel)Series.Label; } }
		internal override int PointDimension { get { return 4; } }
		internal override Type DiagramType { get { return typeof(XYDiagram); } }

		/// <summary>
		/// From the point's draw options of the current pass, so custom drawing reaches the pixels.
		/// </summary>
		internal Color GetPointSelfColor(int index, bool reduction) {
			// When reduction is requested but the reduction colour is empty, the point's own
			// colour is returned instead, as it is whenever reduction is false.
			FinancialDrawOptions options = (FinancialDrawOptions)ViewInfo.GetDrawOptions(index);
			return reduction && !options.ReductionOptions.Color.IsEmpty ? options.ReductionOptions.Color : options.Color;
		}
		protected override string GetValueCaption(int index) {
			// Indexes follow the enum order, so 0 gives the name of the first StockLevel member;
			// an index past the enum's members gives the number as text.
			return ((StockLevel)index).ToString();
		}
		protected internal override SimpleSeriesLabel CreateSeriesLabel() {
			return new StockSeriesLabel();
		}
		/// <summary>
		/// The defaults, 2 pixels and 0.2 axis units, are left out of serialized output.
		/// </summary>
		bool ShouldSerializeLineThickness() { return lineThickness != DefaultLineThickness; }
		bool ShouldSerializeLevelLineLength() { return levelLineLength != DefaultLevelLineLength; }
		bool ShouldSerializeReductionOptions() { return reductionOptions.ShouldSerialize(); }
		bool ShouldSerializeShadow() { return shadow.ShouldSerialize(); }
		public override void Assign(ChartElement obj) {
			base.Assign(obj);
			FinancialSeriesViewBase view = obj as FinancialSeriesViewBase;
			if (view == null) return;
			// Fields are written directly here, skipping the Changing and Changed calls that the
			// setters make.
			lineThickness = view.lineThickness;
			levelLineLength = view.levelLineLength;
			reductionOptions.Assign(view.reductionOptions);
			shadow.Assign(view.shadow);
		}
	}
}
