namespace DevExpress.XtraCharts {
	public enum ConstantLineTitleAlignment { Near, Far }
}
