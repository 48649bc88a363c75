namespace DevExpress.XtraCharts.Native {
	public static class ThicknessUtils {
		/// <summary>
		/// half1 + half2 == thickness; half1 goes to the negative side of the axis direction,
		/// half2 to the positive one. The larger half (thickness 5: 2 and 3) goes to the side that
		/// is right or down on screen, so a thickness of 1 covers the pixel at the value. That
		/// side is the positive one unless the axis runs flipped on screen: a vertical axis that
		/// is not reversed, or a horizontal one that is.
		/// </summary>
		internal static void SplitToHalfs(int thickness, Axis axis, out int half1, out int half2) {
			int half = thickness / 2;
			bool flipped = axis.Vertical ? !axis.Reverse : axis.Reverse;
			half1 = flipped ? thickness - half : half;
			half2 = thickness - half1;
		}
	}
}
