using DevExpress.XtraEditors;

namespace DevExpress.XtraCharts.Design {
	/// <summary>
	/// A page of the chart wizard; the form hands itself to the page once it holds the chart being
	/// edited and its preview.
	/// </summary>
	public class ChartWizardControl : XtraUserControl {
		public virtual void InitializeChart(ChartWizardForm form) {
		}
	}
}
