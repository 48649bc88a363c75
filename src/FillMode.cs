namespace DevExpress.XtraCharts {
	public enum FillMode { Empty, Solid, Gradient, Hatch }
}
