/*
 * Places the four border strips outside the given rectangle, so the rectangle stays as the content
 * area and the bordered area grows by the thickness on every side. The top and bottom strips run
 * the full outer width including the corners, while the side strips cover only the rectangle's own
 * height. When border selection is on and the border is selected or hot, each strip gains one
 * extra pixel on its outer side.
 */
using System.Drawing;
using DevExpress.XtraCharts.Native;
using System.ComponentModel.Design.Serialization;

namespace DevExpress.XtraCharts {
	[DesignerSerializer("DevExpress.XtraCharts.Design.ChartItemSerializer,DevExpress.XtraCharts.v6.1", "System.ComponentModel.Design.Serialization.CodeDomSerializer")]
	public sealed class OutsideRectangularBorder : RectangularBorder {
		internal OutsideRectangularBorder(ChartElement owner, bool visible) : base(owner, visible, Color.Black) {			
		}
		internal OutsideRectangularBorder(ChartElement owner, bool visible, Color color) : base(owner, visible, color) {			
		}

		/// <summary>
		/// Top and bottom strips also grow one pixel to each side, matching the side strips that
		/// widen outward by one. The left strip shifts one pixel outward, and the right strip just
		/// widens.
		/// </summary>
		protected override Rectangle EnlargeTopBorder(Rectangle rect, bool selected, bool hot) {
			if (selected || hot) {
				rect.X -= 1;
				rect.Y -= 1;
				rect.Width += 2;
				rect.Height += 1;
			}
			return rect;
		}
		protected override Rectangle EnlargeBottomBorder(Rectangle rect, bool selected, bool hot) {
			if (selected || hot) {
				rect.X -= 1;
				rect.Width += 2;
				rect.Height += 1;
			}
			return rect;
		}
		protected override Rectangle EnlargeLeftBorder(Rectangle rect, bool selected, bool hot) {
			if (selected || hot) {
				rect.X -= 1;
				rect.Width += 1;
			}
			return rect;
		}
		protected override Rectangle EnlargeRightBorder(Rectangle rect, bool selected, bool hot) {
			if (selected || hot)
				rect.Width += 1;
			return rect;
		}
		/// <summary>
		/// For rect (10,10,100,50) and thickness 2 these give top (8,8,104,2), bottom (8,60,104,2),
		/// left (8,10,2,50) and right (110,10,2,50).
		/// </summary>
		protected override Rectangle CalcTopBorder(Rectangle rect, bool selected, bool hot, int actualThickness) {
			return new Rectangle(rect.Left - actualThickness, rect.Top - actualThickness, rect.Width + actualThickness * 2, actualThickness);
		}
		protected override Rectangle CalcBottomBorder(Rectangle rect, bool selected, bool hot, int actualThickness) {
			return new Rectangle(rect.Left - actualThickness, rect.Bottom, rect.Width + actualThickness * 2, actualThickness);
		}
		protected override Rectangle CalcLeftBorder(Rectangle rect, bool selected, bool hot, int actualThickness) {
			return new Rectangle(rect.Left - actualThickness, rect.Top, actualThickness, rect.Height);			
		}
		protected override Rectangle CalcRightBorder(Rectangle rect, bool selected, bool hot, int actualThickness) {
			return new Rectangle(rect.Right, rect.Top, actualThickness, rect.Height);			
		}
		protected override Rectangle ConstructBorderedRect(Rectangle top, Rectangle bottom, Rectangle left, Rectangle right) {
			// The result is the outer bounds of all four strips; with the example above it is
			// (8,8,104,54).
			return new Rectangle(left.Left, top.Top, right.Right - left.Left, bottom.Bottom - top.Top);
		}

		protected override ChartElement CreateObjectForClone() {
			return new OutsideRectangularBorder(null, true);
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}
		public override bool Equals(object obj) {
			OutsideRectangularBorder border = obj as OutsideRectangularBorder;
			return border != null && base.Equals(obj);
		}
	}
}
