/*
 * Places a chart legend relative to the diagram or mapping rectangle, then lays out and paints its
 * items. CalculateAndDraw first runs Calculate. Calculate fixes the outer and inner rectangles,
 * rebuilds one LegendItemViewInfo per item view data, and lets a direction-specific Layout place
 * each item. Draw runs only if Calculate succeeds. It registers the legend for hit testing and
 * paints shadow, background, border and items in that order, so later parts cover earlier ones.
 */
namespace DevExpress.XtraCharts.Native {
	using System.Drawing;
	using System.Drawing.Design;

	using DevExpress.XtraCharts;

	using System.Diagnostics;

	#region LegendViewInfo
	public class LegendViewInfo {	
		private Rectangle innerBounds = Rectangle.Empty;
		private Rectangle outerBounds = Rectangle.Empty;
		private LegendItemViewInfo[] itemViewInfos = new LegendItemViewInfo[0];

		public Rectangle InnerBounds { get { return innerBounds; } }
		public Rectangle OuterBounds { get { return outerBounds; } }
		public LegendItemViewInfo[] ItemViewInfos { get { return itemViewInfos; } }

		Legend legend;
		Rectangle diagramBounds;
		Rectangle mappingBounds;
		public LegendViewInfo(Legend legend, Rectangle diagramBounds, Rectangle mappingBounds) {
			this.legend = legend;
			this.diagramBounds = diagramBounds;
			this.mappingBounds = mappingBounds;
		}		
		
		/// <summary>
		/// The outside alignments put the legend just beyond the diagram's left or right edge.
		/// Other alignments sit inside a reference rectangle with a 10-pixel inset. For example,
		/// Center with diagram Left 100, Width 400 and legend width 120 gives 100 + 200 - 60 = 240.
		/// </summary>
		int CalcLocationX(LegendViewData viewData) {
			if (legend.AlignmentHorizontal == LegendAlignmentHorizontal.LeftOutside)
				return diagramBounds.Left - viewData.TotalSize.Width;
			else if (legend.AlignmentHorizontal == LegendAlignmentHorizontal.RightOutside)
				return diagramBounds.Right;
			else {
				// The reference rectangle for X is the diagram when the vertical alignment is
				// external, otherwise the mapping rectangle.
				if (legend.ExternalAlignmentV) {
					if (legend.AlignmentHorizontal == LegendAlignmentHorizontal.Left)
						return diagramBounds.Left + 10;
					if (legend.AlignmentHorizontal == LegendAlignmentHorizontal.Center)
						return diagramBounds.Left + diagramBounds.Width / 2 - viewData.TotalSize.Width / 2;
					if (legend.AlignmentHorizontal == LegendAlignmentHorizontal.Right)
						return diagramBounds.Right - viewData.TotalSize.Width - 10;
				}
				else {
					if (legend.AlignmentHorizontal == LegendAlignmentHorizontal.Left)
						return mappingBounds.Left + 10;
					if (legend.AlignmentHorizontal == LegendAlignmentHorizontal.Center)
						return mappingBounds.Left + mappingBounds.Width / 2 - viewData.TotalSize.Width / 2;
					if (legend.AlignmentHorizontal == LegendAlignmentHorizontal.Right)
						return mappingBounds.Right - viewData.TotalSize.Width - 10;
				}
				Debug.Assert(false, "Incorrect legend alignmentH");
				return 0;
			}
		}		
		/// <summary>
		/// Mirrors CalcLocationX on the vertical axis: outside alignments sit just above or below
		/// the diagram, and inside ones use a 10-pixel inset or centering.
		/// </summary>
		int CalcLocationY(LegendViewData viewData) {
			if (legend.AlignmentVertical == LegendAlignmentVertical.TopOutside)
				return diagramBounds.Top - viewData.TotalSize.Height;
			else if (legend.AlignmentVertical == LegendAlignmentVertical.BottomOutside)
				return diagramBounds.Bottom;
			else {
				// The reference rectangle for Y is the diagram when the horizontal alignment is
				// external, otherwise the mapping rectangle.
				if (legend.ExternalAlignmentH) {
					if (legend.AlignmentVertical == LegendAlignmentVertical.Top)
						return diagramBounds.Top + 10;
					if (legend.AlignmentVertical == LegendAlignmentVertical.Center)
						return diagramBounds.Top + diagramBounds.Height / 2 - viewData.TotalSize.Height / 2;
					if (legend.AlignmentVertical == LegendAlignmentVertical.Bottom)
						return diagramBounds.Bottom - viewData.TotalSize.Height - 10;
				}
				else {
					if (legend.AlignmentVertical == LegendAlignmentVertical.Top)
						return mappingBounds.Top + 10;
					if (legend.AlignmentVertical == LegendAlignmentVertical.Center)
						return mappingBounds.Top + mappingBounds.Height / 2 - viewData.TotalSize.Height / 2;
					if (legend.AlignmentVertical == LegendAlignmentVertical.Bottom)
						return mappingBounds.Bottom - viewData.TotalSize.Height - 10;
				}
				Debug.Assert(false, "Incorrect legend alignmentV");
				return 0;
			}
		}		

		void CreateItemViewInfos(LegendItemViewData[] itemViewDatas) {
			itemViewInfos = new LegendItemViewInfo[itemViewDatas.Length];
			for (int i = 0; i < itemViewDatas.Length; i++)
				itemViewInfos[i] = new LegendItemViewInfo(legend);
		}
		/// <summary>
		/// Replaces itemViewInfos with fresh objects of the same length as viewData.ItemViewDatas.
		/// The layout's assertion and Draw's index pairing rely on that equal length.
		/// </summary>
		void CalcItemViewInfos(LegendViewData viewData) {
			itemViewInfos = new LegendItemViewInfo[viewData.ItemViewDatas.Length];
			for (int i = 0; i < itemViewInfos.Length; i++)
				itemViewInfos[i] = new LegendItemViewInfo(legend);

			// The first item starts one spacing step inside the inner rectangle's top-left corner.
			Point loc = new Point(innerBounds.X + legend.SpacingHorizontal, innerBounds.Y + legend.SpacingVertical);
			// Throws DefaultSwitchException for a direction outside the four handled ones.
			Layout layout = Layout.CreateInstance(legend.Direction, viewData, this);
			layout.CalculateItemLocations(loc);
		}		

		/// <summary>
		/// Returns false without changing any bounds when either input rectangle fails
		/// GraphicUtils.CheckRectangle. In that case CalculateAndDraw paints nothing.
		/// </summary>
		bool Calculate(LegendViewData viewData) {
			if (!GraphicUtils.CheckRectangle(diagramBounds))
				return false;
			if (!GraphicUtils.CheckRectangle(mappingBounds))
				return false;

			int x = CalcLocationX(viewData);
			int y = CalcLocationY(viewData);
			// Negative coordinates are clamped to 0. For example, LeftOutside with diagram Left 50
			// and legend width 120 gives -70, which becomes 0, so the legend may overlap the
			// diagram.
			if (x < 0)
				x = 0;
			if (y < 0)
				y = 0;
			Point outerLoc = new Point(x, y);
			// inner
			int ix = x + legend.Border.GetActualThickness();
			int iy = y + legend.Border.GetActualThickness();
			Point innerLoc = new Point(ix, iy);
			this.innerBounds = new Rectangle(innerLoc, viewData.InnerSize);
			this.outerBounds = new Rectangle(outerLoc, viewData.OuterSize);
			CalcItemViewInfos(viewData);
			return true;
		}
		void RegisterLegendInHitTestController() {
			HitTestParams param = new HitTestParams(legend, outerBounds);
			legend.Chart.HitTestController.Register(param);
		}
		/// <summary>
		/// Registration uses outerBounds, so it must follow Calculate.
		/// </summary>
		void Draw(Graphics gr, LegendViewData viewData) {
			RegisterLegendInHitTestController();
			RectangleF oldClip = gr.ClipBounds;
			// Clipping to the mapping rectangle applies only when neither alignment is external. A
			// legend placed relative to the diagram is drawn unclipped.
			if (!legend.ExternalAlignmentH && !legend.ExternalAlignmentV)
				gr.SetClip(mappingBounds);
			try {
				// Shadow covers the outer rectangle. Background and border use the inner one.
				legend.Shadow.FillRectangle(gr, outerBounds);
				GraphicUtils.FillRectangleBackground(gr, innerBounds, legend.ActualBackColor, Color.Empty, 
					legend.ActualFillStyle, legend.BackImage);
				legend.Border.DrawContent(gr, innerBounds, ((IHitTest)legend).State, true, -1, legend.BorderColorFromAppearance);
				// Item i is drawn with view data i, so both arrays must stay in the same order and
				// length.
				for (int i = 0; i < itemViewInfos.Length; i++)
					itemViewInfos[i].Draw(gr, viewData.ItemViewDatas[i]);
			}
			finally {
				// Restoring the previous clip in finally keeps later drawing on this Graphics
				// unclipped, even if painting throws.
				gr.SetClip(oldClip);
			}
		}
		public void CalculateAndDraw(Graphics gr, LegendViewData viewData) {
			Debug.Assert(viewData != null, "viewData can't be null");
			if (Calculate(viewData))
				Draw(gr, viewData);
		}

		#region Layout
		/// <summary>
		/// Subclasses choose the visiting order of items and how to advance the position after each
		/// one.
		/// </summary>
		public abstract class Layout {
			#region static
			public static Layout CreateInstance(LegendDirection direction, LegendViewData viewData, LegendViewInfo viewInfo) {
				switch (direction) {
					case LegendDirection.TopToBottom:
						return new TopToBottomLayout(viewData, viewInfo);
					case LegendDirection.BottomToTop:
						return new BottomToTopLayout(viewData, viewInfo);
					case LegendDirection.LeftToRight:
						return new LeftToRightLayout(viewData, viewInfo);
					case LegendDirection.RightToLeft:
						return new RightToLeftLayout(viewData, viewInfo);
					default:
						throw new DefaultSwitchException();
				}
			}
			#endregion

			LegendViewData viewData;
			LegendViewInfo viewInfo;

			protected LegendViewData ViewData { get { return viewData; } }
			protected LegendViewInfo ViewInfo { get { return viewInfo; } }

			public Layout(LegendViewData viewData, LegendViewInfo viewInfo) {
				this.viewData = viewData;
				this.viewInfo = viewInfo;
			}

			public void CalculateItemLocations(Point startLocation) {
				// Asserts that the two item arrays stayed in sync before placing items.
				Debug.Assert(ViewData.ItemViewDatas.Length == ViewInfo.ItemViewInfos.Length, "Legend syncronize error");
				CalcItemLocations(startLocation);
			}
			protected abstract void CalcItemLocations(Point location);
		}
		public abstract class VerticalLayout : Layout {
			public VerticalLayout(LegendViewData viewData, LegendViewInfo viewInfo) : base(viewData, viewInfo){}
			/// <summary>
			/// Point is a value type, so the caller gets the advanced position from the return
			/// value and must reassign it. The next item goes below this one by its height plus the
			/// legend's vertical spacing.
			/// </summary>
			protected Point CalcItemLocation(Point location, int itemIndex) {
				LegendItemViewData itemViewData = ViewData.ItemViewDatas[itemIndex];
				LegendItemViewInfo itemViewInfo = ViewInfo.ItemViewInfos[itemIndex];
				itemViewInfo.Calculate(itemViewData, location);

				location.Y = location.Y + itemViewData.Size.Height + ViewData.Legend.SpacingVertical;
				return location;
			}
		}
		public abstract class HorizontalLayout : Layout {
			public HorizontalLayout(LegendViewData viewData, LegendViewInfo viewInfo) : base(viewData, viewInfo) { }
			/// <summary>
			/// Advances rightward by the item width plus twice the horizontal spacing. For example,
			/// width 50 and spacing 4 move the next item 58 pixels right.
			/// </summary>
			protected Point CalcItemLocation(Point location, int itemIndex) {
				LegendItemViewData itemViewData = ViewData.ItemViewDatas[itemIndex];
				LegendItemViewInfo itemViewInfo = ViewInfo.ItemViewInfos[itemIndex];
				itemViewInfo.Calculate(itemViewData, location);
				
				location.X = location.X + itemViewData.Size.Width + ViewData.Legend.SpacingHorizontal * 2;
				return location;
			}
		}
		public class TopToBottomLayout : VerticalLayout {
			public TopToBottomLayout(LegendViewData viewData, LegendViewInfo viewInfo) : base(viewData, viewInfo) { } 
			protected override void CalcItemLocations(Point location) {
				for (int i = 0; i < ViewInfo.ItemViewInfos.Length; i++)
					location = CalcItemLocation(location, i);
			}
		}
		public class BottomToTopLayout : VerticalLayout {
			public BottomToTopLayout(LegendViewData viewData, LegendViewInfo viewInfo) : base(viewData, viewInfo) { } 
			protected override void CalcItemLocations(Point location) {
				// Visits items from the last index, so the last item gets the first, topmost
				// position. For example, three items of height 20 with spacing 5 starting at Y 10
				// place item 2 at 10, item 1 at 35 and item 0 at 60.
				for (int i = ViewInfo.ItemViewInfos.Length - 1; i >= 0; i--)
					location = CalcItemLocation(location, i);
			}
		}
		public class LeftToRightLayout : HorizontalLayout {
			public LeftToRightLayout(LegendViewData viewData, LegendViewInfo viewInfo) : base(viewData, viewInfo) { } 
			protected override void CalcItemLocations(Point location) {
				for (int i = 0; i < ViewInfo.ItemViewInfos.Length; i++)
					location = CalcItemLocation(location, i);
			}
		}
		public class RightToLeftLayout : HorizontalLayout {
			public RightToLeftLayout(LegendViewData viewData, LegendViewInfo viewInfo) : base(viewData, viewInfo) { } 
			/// <summary>
			/// Visiting from the last index puts the last item leftmost and the first item
			/// rightmost.
			/// </summary>
			protected override void CalcItemLocations(Point location) {
				for (int i = ViewInfo.ItemViewInfos.Length - 1; i >= 0; i--)
					location = CalcItemLocation(location, i);
			}
		}
		#endregion Layout
	}
	#endregion LegendViewInfo
}
