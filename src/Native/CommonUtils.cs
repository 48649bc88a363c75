namespace DevExpress.XtraCharts.Native {
	public static class CommonUtils {
		internal static Chart GetChart(ChartElement element) {
			while(element != null && !(element is Chart))
				element = element.Owner;
			return (Chart)element;
		}
		/// <summary>
		/// An element that belongs to no chart takes the default appearance.
		/// </summary>
		internal static RootAppearance GetActualAppearance(ChartElement element) {
			Chart chart = GetChart(element);
			return chart != null ? chart.ActualAppearance : AppearanceRepository.DefaultAppearance;
		}
	}
}
