/*
 * Places the four border strips inside the given rectangle, so the rectangle's outer edge stays
 * fixed and the content area shrinks by the thickness on every side. The top and bottom strips
 * span the full width, and the side strips fill only the height between them, so without
 * enlargement no pixel is covered twice. When border selection is on and the border is selected or
 * hot, each strip widens by one pixel toward the centre.
 */
using System.Drawing;
using DevExpress.XtraCharts.Native;
using System.ComponentModel.Design.Serialization;

namespace DevExpress.XtraCharts {
	[DesignerSerializer("DevExpress.XtraCharts.Design.ChartItemSerializer,DevExpress.XtraCharts.v6.1", "System.ComponentModel.Design.Serialization.CodeDomSerializer")]
	public sealed class InsideRectangularBorder : RectangularBorder {
		internal InsideRectangularBorder(ChartElement owner, bool visible)
			: this(owner, visible, Color.Black) {
		}
		internal InsideRectangularBorder(ChartElement owner, bool visible, Color color)
			: base(owner, visible, color) {
		}

		/// <summary>
		/// Each Enlarge override adds one pixel on the inner side of its strip, only when selected
		/// or hot. Top and left grow toward the bottom and right, while bottom and right first move
		/// back by one so they grow toward the top and left.
		/// </summary>
		protected override Rectangle EnlargeTopBorder(Rectangle rect, bool selected, bool hot) {
			if (selected || hot)
				rect.Height += 1;
			return rect;
		}
		protected override Rectangle EnlargeBottomBorder(Rectangle rect, bool selected, bool hot) {
			if (selected || hot) {
				rect.Y -= 1;
				rect.Height += 1;
			}
			return rect;
		}
		protected override Rectangle EnlargeLeftBorder(Rectangle rect, bool selected, bool hot) {
			if (selected || hot)
				rect.Width += 1;
			return rect;
		}
		protected override Rectangle EnlargeRightBorder(Rectangle rect, bool selected, bool hot) {
			if (selected || hot) {
				rect.X -= 1;
				rect.Width += 1;
			}
			return rect;
		}
		protected override Rectangle CalcTopBorder(Rectangle rect, bool selected, bool hot, int actualThickness) {
			return new Rectangle(rect.Left, rect.Top, rect.Width, actualThickness);
		}
		protected override Rectangle CalcBottomBorder(Rectangle rect, bool selected, bool hot, int actualThickness) {
			return new Rectangle(rect.Left, rect.Bottom - actualThickness, rect.Width, actualThickness);
		}
		protected override Rectangle CalcLeftBorder(Rectangle rect, bool selected, bool hot, int actualThickness) {
			// Side strips start below the top strip and are 2 * thickness shorter; for rect
			// (0,0,100,50) and thickness 2 the left strip is (0,2,2,46) and the right strip is
			// (98,2,2,46).
			return new Rectangle(rect.Left, rect.Top + actualThickness, actualThickness, rect.Height - 2 * actualThickness);
		}
		protected override Rectangle CalcRightBorder(Rectangle rect, bool selected, bool hot, int actualThickness) {
			return new Rectangle(rect.Right - actualThickness, rect.Top + actualThickness, actualThickness, rect.Height - 2 * actualThickness);
		}
		protected override Rectangle ConstructBorderedRect(Rectangle top, Rectangle bottom, Rectangle left, Rectangle right) {
			// The result is the gap left between the four strips; with the example above it is
			// (2,2,96,46).
			return new Rectangle(left.Right, top.Bottom, right.Left - left.Right, bottom.Top - top.Bottom);
		}
		protected override ChartElement CreateObjectForClone() {
			return new InsideRectangularBorder(null, true);
		}
		
		public override int GetHashCode() {
			return base.GetHashCode();
		}
		public override bool Equals(object obj) {
			InsideRectangularBorder border = obj as InsideRectangularBorder;
			return border != null && base.Equals(obj);
		}
	}
}
