/*
 * Order matters: each value below FromCenter becomes a linear angle of 45 degrees times the value.
 */
namespace DevExpress.XtraCharts {
	public enum PolygonGradientMode { LeftToRight, TopLeftToBottomRight, TopToBottom, TopRightToBottomLeft, RightToLeft, BottomRightToTopLeft, BottomToTop, BottomLeftToTopRight, FromCenter, ToCenter }
}
