/*
 * Carries a financial series view's line thickness, level line length, reduction options and
 * shadow settings into custom drawing. The view constructor takes the two numbers as they are and
 * stores what Clone returns for the reduction options and shadow, not the view's own objects.
 * DeepClone does the same against another FinancialDrawOptions after the base class has run its
 * part.
 */
using System.ComponentModel;
using DevExpress.Utils;

namespace DevExpress.XtraCharts {
	public abstract class FinancialDrawOptions : DrawOptions {
		int lineThickness;		
		double levelLineLength;
		ReductionStockOptions reductionOptions;
		Shadow shadow;
		[Description("Gets or sets the financial series view's line thickness value when implementing custom drawing in the chart control.")]
		public int LineThickness {
			get { return lineThickness; }
			set { lineThickness = value; }
		}
		[Description("Gets or sets the financial series view's level line length (in fractions of a distance between two major values on the axis) when implementing custom drawing in the chart control.")]
		public double LevelLineLength {
			get { return levelLineLength; }
			set { levelLineLength = value; }
		}
		[Description("Gets the financial series view's reduction stock options when implementing custom drawing in the chart control.")]
		public ReductionStockOptions ReductionOptions { get { return reductionOptions; } }
		[Description("Gets the financial series view's shadow settings when implementing custom draw in the chart control.")]
		public Shadow Shadow { get { return shadow; } }
		protected FinancialDrawOptions(FinancialSeriesViewBase view) : base(view) {
			this.lineThickness = view.LineThickness;
			this.levelLineLength = view.LevelLineLength;
			this.reductionOptions = (ReductionStockOptions)view.ReductionOptions.Clone();
			this.shadow = (Shadow)view.Shadow.Clone();
		}
		/// <summary>
		/// Leaves ReductionOptions and Shadow null; they stay null unless DeepClone sets them.
		/// </summary>
		protected FinancialDrawOptions() {
		}
		protected override void DeepClone(object obj) {
			base.DeepClone(obj);
			FinancialDrawOptions options = obj as FinancialDrawOptions;
			// When obj is not a FinancialDrawOptions, only the base class part is taken over.
			if(options != null) {
				this.lineThickness = options.lineThickness;
				this.levelLineLength = options.levelLineLength;
				// Needs the source's reductionOptions and shadow to be non-null, or Clone fails.
				this.reductionOptions = (ReductionStockOptions)options.reductionOptions.Clone();
				this.shadow = (Shadow)options.shadow.Clone();
			}
		}
	}
}
