/*
 * Lays out and paints one legend entry. Calculate shifts the item-relative marker and text offsets
 * from the view data by the item's location and stores the resulting absolute positions. Draw then
 * paints the marker into the stored rectangle and the text at the stored point, so Calculate must
 * run first.
 */
using System;
using System.Drawing;
using DevExpress.XtraCharts;
using System.Diagnostics;

namespace DevExpress.XtraCharts.Native {
	public class LegendItemViewInfo {
		Legend legend;
		Point location = new Point();
		Point textLocation = new Point();
		Rectangle markerRect = new Rectangle();

		public Point Location { get { return location; } }
		public Point TextLocation { get { return textLocation; } }
		public Rectangle MarkerRect { get { return markerRect; } }

		public LegendItemViewInfo(Legend legend) {
			this.legend = legend;
		}

		Rectangle CalcMarkerRect(LegendItemViewData viewData) {
			if (legend.MarkerVisible) {
				Point markerLocation = viewData.MarkerLocation;
				// For example, a marker offset of (2,3) at location (10,20) gives a rectangle at
				// (12,23) of MarkerSize.
				markerLocation.Offset(location.X, location.Y);
				return new Rectangle(markerLocation, legend.MarkerSize);
			}
			else return Rectangle.Empty;
		}
		Point CalcTextLocation(LegendItemViewData viewData) {
			Point textLocation = viewData.TextLocation;
			textLocation.Offset(location.X, location.Y);
			return textLocation;
		}
		
		void DrawText(Graphics gr, LegendItemViewData itemViewData) {
			if (legend.Antialiasing) gr.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			try {
				using (Brush brush = new SolidBrush(legend.TextColor)) 
					gr.DrawString(itemViewData.Text, legend.Font, brush, textLocation);
			}
			finally {
				// Resets to SystemDefault, not to the graphics' earlier hint, even when
				// antialiasing was off.
				gr.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
			}
		}

		public void Calculate(LegendItemViewData viewData, Point location) {
			Debug.Assert(viewData != null, "viewData can't be null");
			Debug.Assert(location.X >= 0 && location.Y >= 0, "Invalid location of legend item");
			
			// Stored before the two Calc calls because both offset by this field.
			this.location = location;
			
			markerRect = CalcMarkerRect(viewData);
			textLocation = CalcTextLocation(viewData);
		}

		public void Draw(Graphics gr, LegendItemViewData itemViewData) {
			Debug.Assert(itemViewData != null, "itemViewData can't be null");

			if (GraphicUtils.CheckRectangle(markerRect))
				itemViewData.Item.DrawLegendMarker(gr, markerRect, itemViewData.Index);
			
			DrawText(gr, itemViewData);
		}
	}
}
