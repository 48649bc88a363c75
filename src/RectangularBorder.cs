/*
 * Base for borders drawn as four filled strips around or within a rectangle, where subclasses
 * decide where the strips go and how they grow when highlighted. Each side comes from its Calc
 * method and, only when border selection is on, passes through the matching Enlarge method.
 * DrawContent fills those strips in the colour for the current state. CalcBorderedRect combines
 * the plain strips into the overall outer or inner rectangle used for layout.
 */
using System.Drawing;
using DevExpress.XtraCharts.Native;

namespace DevExpress.XtraCharts {
	public abstract class RectangularBorder : BorderBase {
		protected abstract Rectangle EnlargeTopBorder(Rectangle rect, bool selected, bool hot);
		protected abstract Rectangle EnlargeBottomBorder(Rectangle rect, bool selected, bool hot);
		protected abstract Rectangle EnlargeLeftBorder(Rectangle rect, bool selected, bool hot);
		protected abstract Rectangle EnlargeRightBorder(Rectangle rect, bool selected, bool hot);
		protected abstract Rectangle CalcTopBorder(Rectangle rect, bool selected, bool hot, int actualThickness);
		protected abstract Rectangle CalcBottomBorder(Rectangle rect, bool selected, bool hot, int actualThickness);
		protected abstract Rectangle CalcLeftBorder(Rectangle rect, bool selected, bool hot, int actualThickness);
		protected abstract Rectangle CalcRightBorder(Rectangle rect, bool selected, bool hot, int actualThickness);
		protected abstract Rectangle ConstructBorderedRect(Rectangle top, Rectangle bottom, Rectangle left, Rectangle right);

		protected RectangularBorder(ChartElement owner, bool visible, Color color)
			: base(owner, visible, color) {
		}
		/// <summary>
		/// The Get helpers always run Calc first and apply Enlarge only when borderSelection is
		/// true, so layout callers that pass false get the plain strips.
		/// </summary>
		protected Rectangle GetTopBorder(Rectangle rect, bool selected, bool hot, bool borderSelection, int actualThickness) {
			Rectangle res = CalcTopBorder(rect, selected, hot, actualThickness);
			return borderSelection ? EnlargeTopBorder(res, selected, hot) : res;
		}
		protected Rectangle GetBottomBorder(Rectangle rect, bool selected, bool hot, bool borderSelection, int actualThickness) {
			Rectangle res = CalcBottomBorder(rect, selected, hot, actualThickness);
			return borderSelection ? EnlargeBottomBorder(res, selected, hot) : res;
		}
		protected Rectangle GetLeftBorder(Rectangle rect, bool selected, bool hot, bool borderSelection, int actualThickness) {
			Rectangle res = CalcLeftBorder(rect, selected, hot, actualThickness);
			return borderSelection ? EnlargeLeftBorder(res, selected, hot) : res;
		}
		protected Rectangle GetRightBorder(Rectangle rect, bool selected, bool hot, bool borderSelection, int actualThickness) {
			Rectangle res = CalcRightBorder(rect, selected, hot, actualThickness);
			return borderSelection ? EnlargeRightBorder(res, selected, hot) : res;
		}
		
		internal void DrawContent(Graphics gr, Rectangle rect, HitTestState hitTestState, bool borderSelection) {
			// These overloads fill in -1 for the thickness and Color.Empty for the colour, leaving
			// GetActualThickness and GetColor to choose the values.
			DrawContent(gr, rect, hitTestState, borderSelection, -1);
		}
		internal void DrawContent(Graphics gr, Rectangle rect, HitTestState hitTestState, bool borderSelection, int thickness) {
			DrawContent(gr, rect, hitTestState, borderSelection, thickness, Color.Empty);
		}
		internal void DrawContent(Graphics gr, Rectangle rect, HitTestState hitTestState, bool borderSelection, int thickness, Color color) {
			// An invisible border in the normal state has nothing to show, so the method returns
			// before any colour is resolved. Outside the normal state it goes on, so a selection
			// outline can still be drawn.
			if (!Visible && hitTestState.Normal)
				return;
			Color actualColor = GetColor(hitTestState, borderSelection, color);
			if (Visible) {
				int actualThickness = GetActualThickness(thickness);
				Rectangle topRect = GetTopBorder(rect, hitTestState.Select, hitTestState.Hot, borderSelection, actualThickness);
				Rectangle bottomRect = GetBottomBorder(rect, hitTestState.Select, hitTestState.Hot, borderSelection, actualThickness);
				Rectangle leftRect = GetLeftBorder(rect, hitTestState.Select, hitTestState.Hot, borderSelection, actualThickness);
				Rectangle rightRect = GetRightBorder(rect, hitTestState.Select, hitTestState.Hot, borderSelection, actualThickness);
				// The brush is created once for all four fills and disposed afterwards.
				using (Brush br = new SolidBrush(actualColor)) {
					gr.FillRectangle(br, topRect);
					gr.FillRectangle(br, bottomRect);
					gr.FillRectangle(br, leftRect);
					gr.FillRectangle(br, rightRect);
				}
			}
			else if (borderSelection) {
				using (Pen pen = new Pen(actualColor, 1)) {
					// Only an invisible border outside the normal state with borderSelection on
					// reaches this outline; without borderSelection nothing is drawn. GDI+
					// DrawRectangle covers width + 1 pixels, so shrinking the size by one keeps
					// the one-pixel line inside rect.
					gr.DrawRectangle(pen, new Rectangle(rect.Location, new Size(rect.Width - 1, rect.Height - 1)));
				}
			}
		}
		internal Rectangle CalcBorderedRect(Rectangle rect) {
			return CalcBorderedRect(rect, -1);
		}
		internal Rectangle CalcBorderedRect(Rectangle rect, int thickness) {
			// All flags are false, so no Enlarge step changes the strips and the result depends
			// only on rect and thickness, not on hover or selection.
			int actualThickness = GetActualThickness(thickness);
			Rectangle topRect = GetTopBorder(rect, false, false, false, actualThickness);
			Rectangle bottomRect = GetBottomBorder(rect, false, false, false, actualThickness);
			Rectangle leftRect = GetLeftBorder(rect, false, false, false, actualThickness);
			Rectangle rightRect = GetRightBorder(rect, false, false, false, actualThickness);
			return ConstructBorderedRect(topRect, bottomRect, leftRect, rightRect);
		}
		internal Size CalcBorderedSize(Size size) {
			return CalcBorderedSize(size, -1);
		}
		internal Size CalcBorderedSize(Size size, int thickness) {
			// Builds the rectangle at the origin and keeps only its size: a 100x50 size with
			// thickness 2 becomes 104x54 for an outside border and 96x46 for an inside one.
			return CalcBorderedRect(new Rectangle(Point.Empty, size), thickness).Size;
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}
		public override bool Equals(object obj) {
			RectangularBorder rb = obj as RectangularBorder;
			return rb != null && base.Equals(obj);
		}
	}
}
