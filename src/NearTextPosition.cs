/*
 * Side of a point where RotatedTextUtils places turned text.
 */
namespace DevExpress.XtraCharts {
	public enum NearTextPosition { Left, Right, Top, Bottom }
}
