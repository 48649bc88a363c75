namespace DevExpress.XtraCharts.Native {
	public static class ThicknessUtils {
		/// <summary>
		/// half1 + half2 + 1 == thickness, as the rectangles built from them keep both end points:
		/// the pixel at the value, half1 pixels to the negative side of the axis direction and
		/// half2 to the positive one. The side that is left or up on screen takes thickness / 2
		/// (thickness 4: 2 there and 1 on the other). That side is the negative one unless the
		/// axis runs flipped on screen: a vertical axis that is not reversed, or a horizontal one
		/// that is.
		/// </summary>
		internal static void SplitToHalves(int thickness, Axis axis, out int half1, out int half2) {
			int half = thickness / 2;
			bool flipped = axis.Vertical ? !axis.Reverse : axis.Reverse;
			half1 = flipped ? thickness - 1 - half : half;
			half2 = thickness - 1 - half1;
		}
	}
}
