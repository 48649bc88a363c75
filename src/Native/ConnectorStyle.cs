/*
 * Names three connector forms: none, one straight segment, broken.
 */
namespace DevExpress.XtraCharts.Native {
	public enum ConnectorStyle { NoLine, StraightLine, BrokenLine }
}
