using System.Windows.Forms;
using DevExpress.Utils.Serializing;
using DevExpress.Data;

using DevExpress.XtraCharts.Native;
using DevExpress.XtraCharts.Localization;
using DevExpress.Utils.Drawing;
namespace DevExpress.XtraCharts.Native {
	/// <summary>
	/// Adds no behaviour of its own. The shares are produced by FullStackedBarSeriesViewData.
	/// </summary>
	public class FullStackedBarSeriesViewInfo : StackedBarSeriesViewInfo {
		public FullStackedBarSeriesViewInfo(FullStackedBarSeriesView view) : base(view) {
		}
	}
}
