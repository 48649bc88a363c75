using System.Drawing;
using DevExpress.XtraCharts.Native;

namespace DevExpress.XtraCharts {
	/// <summary>
	/// Where a title sits for its dock side: the text is laid next to an anchor point on the side's
	/// edge, turned for the left (-90, read upward) and right (90, read downward) sides.
	/// </summary>
	public class ChartTitleDocking {
		ChartTitleDockStyle dock;

		bool Vertical { get { return dock == ChartTitleDockStyle.Left || dock == ChartTitleDockStyle.Right; } }
		internal NearTextPosition NearPosition {
			get {
				switch(dock) {
					case ChartTitleDockStyle.Top: return NearTextPosition.Bottom;
					case ChartTitleDockStyle.Bottom: return NearTextPosition.Top;
					case ChartTitleDockStyle.Left: return NearTextPosition.Right;
					case ChartTitleDockStyle.Right: return NearTextPosition.Left;
					default: throw new DefaultSwitchException();
				}
			}
		}
		internal float TextAngle {
			get { return dock == ChartTitleDockStyle.Left ? -90 : (dock == ChartTitleDockStyle.Right ? 90 : 0); }
		}

		internal ChartTitleDocking(ChartTitleDockStyle dock) {
			this.dock = dock;
		}
		/// <summary>
		/// textRect is the text's box relative to the anchor point. Across the side the box touches
		/// the edge of bounds (what earlier titles left); along the side it is aligned in
		/// startBounds, Near being where the text starts.
		/// </summary>
		internal Point CalcPoint(Rectangle bounds, Rectangle startBounds, Rectangle textRect, StringAlignment alignment) {
			switch(dock) {
				case ChartTitleDockStyle.Top:
					return new Point(Align(startBounds.Left, startBounds.Width, textRect.Left, textRect.Width, alignment, false), bounds.Top - textRect.Top);
				case ChartTitleDockStyle.Bottom:
					return new Point(Align(startBounds.Left, startBounds.Width, textRect.Left, textRect.Width, alignment, false), bounds.Bottom - textRect.Bottom);
				case ChartTitleDockStyle.Left:
					return new Point(bounds.Left - textRect.Left, Align(startBounds.Top, startBounds.Height, textRect.Top, textRect.Height, alignment, true));
				case ChartTitleDockStyle.Right:
					return new Point(bounds.Right - textRect.Right, Align(startBounds.Top, startBounds.Height, textRect.Top, textRect.Height, alignment, false));
				default:
					throw new DefaultSwitchException();
			}
		}
		static int Align(int start, int length, int textStart, int textLength, StringAlignment alignment, bool reversed) {
			if(alignment == StringAlignment.Center)
				return start + (length - textLength) / 2 - textStart;
			bool atStart = (alignment == StringAlignment.Near) != reversed;
			return atStart ? start - textStart : start + length - textLength - textStart;
		}
		/// <summary>
		/// Takes the title's room from the docked side of bounds.
		/// </summary>
		internal Rectangle CutBounds(Rectangle bounds, Rectangle textRect) {
			int size = Vertical ? textRect.Width : textRect.Height;
			switch(dock) {
				case ChartTitleDockStyle.Top:
					bounds.Y += size;
					bounds.Height -= size;
					break;
				case ChartTitleDockStyle.Bottom:
					bounds.Height -= size;
					break;
				case ChartTitleDockStyle.Left:
					bounds.X += size;
					bounds.Width -= size;
					break;
				case ChartTitleDockStyle.Right:
					bounds.Width -= size;
					break;
			}
			return bounds;
		}
	}
}
