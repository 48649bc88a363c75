/*
 * Adds no behavior of its own: full-stacked bars are laid out and drawn by
 * StackedBarSeriesViewInfo from a FullStackedBarSeriesView.
 */
using System.Windows.Forms;
using DevExpress.Data;

using DevExpress.XtraCharts.Native;
using DevExpress.XtraCharts.Localization;
namespace DevExpress.XtraCharts.Native {
	public class FullStackedBarSeriesViewInfo : StackedBarSeriesViewInfo {
		public FullStackedBarSeriesViewInfo(FullStackedBarSeriesView view) : base(view) {
		}
	}
}
