/*
 * Records how far other rectangles extend past a fixed bounds rectangle on each side, then shrinks
 * a rectangle by those margins. Update measures the overhang, the side setters keep only the
 * largest value, Add sums margins from another correction, and Correct moves the origin inward and
 * reduces width and height.
 */
using System;
using System.Drawing;
using System.Diagnostics;

namespace DevExpress.XtraCharts.Native {
	public class RectangleCorrection {
		#region fields
		Rectangle bounds;
		int left = 0;
		int right = 0;
		int top = 0;
		int bottom = 0;
		#endregion
		public int Left { 
			get { return left; } 
			// Setters only ever raise a margin, so setting 5 and then 2 leaves 5, and a negative
			// value leaves it unchanged.
			set { left = Math.Max(left, value); }
		}
		public int Right { 
			get { return right; }  
			set { right = Math.Max(right, value); }
		}
		public int Top { 
			get { return top; }  
			set { top = Math.Max(top, value); }
		}
		public int Bottom { 
			get { return bottom; }  
			set { bottom = Math.Max(bottom, value); }
		}
		public bool CanCorrect {
			// True when any side margin is positive.
			get { return !(left <= 0 && right <= 0 && top <= 0) || bottom > 0; }
		}
		public Rectangle Bounds { get { return bounds; } }

		public RectangleCorrection(Rectangle bounds) {
			this.bounds = bounds;
		}
		public Rectangle Correct(Rectangle rect) {
			rect.X += left;
			rect.Width -= left;
			rect.Width -= right;
			
			rect.Y += top;
			rect.Height -= top;
			rect.Height -= bottom;			
			
			return rect;
		}
		public void Add(RectangleCorrection correction) {
			Debug.Assert(correction != null, "correcttion can't be null");
			left += correction.left;
			right += correction.right;
			top += correction.top;
			bottom += correction.bottom;
		}
		public void Update(Rectangle b) {
			// Positive only where b sticks out: bounds.Left 10 and b.Left 4 give Left 6, while
			// b.Left 12 gives -2 and changes nothing.
			Left = bounds.Left - b.Left;
			Right = b.Right - bounds.Right;
			Top = bounds.Top - b.Top;
			Bottom = b.Bottom - bounds.Bottom;
		}
		public void Update(Rectangle[] bArray) {
			foreach (Rectangle b in bArray)
				Update(b);
		}
	}
}
