/*
 * Order matters: values from FromCenterHorizontal on get a triangular blend.
 */
namespace DevExpress.XtraCharts {
	public enum RectangleGradientMode { TopToBottom, BottomToTop, LeftToRight, RightToLeft, FromCenterHorizontal, ToCenterHorizontal, FromCenterVertical, ToCenterVertical }
}
