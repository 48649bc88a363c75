/*
 * Computes the pixel sizes a chart legend needs before it is drawn. LegendViewData.Calculate first
 * builds one LegendItemViewData for every sub-entry of each legend item. Each of those measures
 * its own text with the legend font and places its marker and text inside its own box. A Layout,
 * chosen by the legend direction, then stacks those boxes with the legend spacing to get the inner
 * size. Border and shadow are added on top of that. Sizes and item data stay empty until Calculate
 * has run.
 */
using System;
using System.Drawing;
using DevExpress.XtraCharts.Native;

namespace DevExpress.XtraCharts.Native
{
	public class LegendViewData
	{
		public abstract class Layout
		{
			/// <summary>
			/// Both orders along one axis give the same total size, so only the axis decides which
			/// layout class is used.
			/// </summary>
			public static Layout CreateInstance(LegendDirection direction, LegendViewData viewData)
			{
				switch (direction)
				{
					case LegendDirection.TopToBottom:
					case LegendDirection.BottomToTop:
						return new VerticalLayout(viewData);
					case LegendDirection.LeftToRight:
					case LegendDirection.RightToLeft:
						return new HorizontalLayout(viewData);
					default:
						throw new DefaultSwitchException();
				}
			}

			LegendViewData viewData;

			protected LegendViewData ViewData
			{
				get { return viewData; }
			}

			public Layout(LegendViewData viewData)
			{
				this.viewData = viewData;
			}

			protected abstract int CalcWidth();
			protected abstract int CalcHeight();

			public Size CalcSize()
			{
				return new Size(CalcWidth(), CalcHeight());
			}
		}

		public class VerticalLayout : Layout
		{
			public VerticalLayout(LegendViewData viewData)
				: base(viewData)
			{
			}

			/// <summary>
			/// Gives the widest item plus horizontal spacing on each side. For example, items 40
			/// and 60 wide with spacing 5 give 70.
			/// </summary>
			protected override int CalcWidth()
			{
				int maxItemWidth = 0;
				for (int i = 0; i < ViewData.ItemViewDatas.Length; i++)
					maxItemWidth = Math.Max(maxItemWidth, ViewData.ItemViewDatas[i].Size.Width);

				return maxItemWidth + ViewData.Legend.SpacingHorizontal * 2;
			}
			/// <summary>
			/// Adds spacing before the first item and after each item, so n items get n+1 gaps. For
			/// example, heights 10 and 12 with spacing 4 give 4+14+16=34.
			/// </summary>
			protected override int CalcHeight()
			{
				int result = ViewData.Legend.SpacingVertical;
				for (int i = 0; i < ViewData.ItemViewDatas.Length; i++)
					result += ViewData.ItemViewDatas[i].Size.Height + ViewData.Legend.SpacingVertical;

				return result;
			}
		}

		public class HorizontalLayout : Layout
		{
			public HorizontalLayout(LegendViewData viewData)
				: base(viewData)
			{
			}

			/// <summary>
			/// Adds spacing on both sides of every item, so neighbouring items sit twice the
			/// spacing apart. For example, widths 40 and 60 with spacing 5 give 120.
			/// </summary>
			protected override int CalcWidth()
			{
				int result = 0;
				for (int i = 0; i < ViewData.ItemViewDatas.Length; i++)
					result += ViewData.ItemViewDatas[i].Size.Width + ViewData.Legend.SpacingHorizontal * 2;

				return result;
			}
			/// <summary>
			/// Gives the tallest item plus vertical spacing above and below.
			/// </summary>
			protected override int CalcHeight()
			{
				int itemMaxHeight = 0;
				for (int i = 0; i < ViewData.ItemViewDatas.Length; i++)
					itemMaxHeight = Math.Max(itemMaxHeight, ViewData.ItemViewDatas[i].Size.Height);

				return itemMaxHeight + ViewData.Legend.SpacingVertical * 2;
			}
		}

		private Legend legend;
		private Size innerSize = Size.Empty;
		private Size outerSize = Size.Empty;
		private Size totalSize = Size.Empty;
		/// <summary>
		/// Starts as an empty array, so ItemViewDatas is not null before Calculate runs.
		/// </summary>
		private LegendItemViewData[] itemViewDatas = new LegendItemViewData[0];

		internal Legend Legend
		{
			get { return legend; }
		}
		public Size InnerSize
		{
			get { return innerSize; }
		}
		public Size OuterSize
		{
			get { return outerSize; }
		}
		public Size TotalSize
		{
			get { return totalSize; }
		}
		public LegendItemViewData[] ItemViewDatas
		{
			get { return itemViewDatas; }
		}

		public LegendViewData(Legend legend)
		{
			this.legend = legend;
		}

		/// <summary>
		/// Sizes the array by ActualItemCount and fills it by walking each item's Count
		/// sub-entries, so the two totals must agree. Each entry is measured as soon as it is
		/// created.
		/// </summary>
		private LegendItemViewData[] CalcItemViewDatas(Graphics gr)
		{
			LegendItemViewData[] result = new LegendItemViewData[legend.Items.ActualItemCount];
			int index = 0;
			foreach (ILegendItem item in legend.Items.ToArray)
				for (int j = 0; j < item.Count; j++)
				{
					result[index] = new LegendItemViewData(legend, item, j);
					result[index].Calculate(gr);
					index++;
				}
			return result;
		}
		private Size CalcInnerSize()
		{
			Layout layout = Layout.CreateInstance(legend.Direction, this);
			return layout.CalcSize();
		}

		/// <summary>
		/// Returns true only for a visible legend with at least one entry whose inner size passes
		/// CheckSize. On a false return, the sizes from an earlier successful call are kept.
		/// </summary>
		public bool Calculate(Graphics gr)
		{
			if (legend.Visible)
			{
				itemViewDatas = CalcItemViewDatas(gr);
				if (itemViewDatas.Length > 0)
				{
					innerSize = CalcInnerSize();
					if (GraphicUtils.CheckSize(innerSize))
					{
						// The border grows the inner size to the outer size, and the shadow is
						// applied to that bordered box.
						outerSize = legend.Border.CalcBorderedSize(innerSize);
						totalSize = legend.Shadow.IncreaseSize(outerSize);
						return true;
					}
				}
			}
			return false;
		}
	}

	public class LegendItemViewData
	{
		private ILegendItem item;
		private int index;
		private string text;
		private Size size = Size.Empty;
		private Size textSize = Size.Empty;
		private Point textLocation = Point.Empty;
		private Point markerLocation = Point.Empty;

		internal ILegendItem Item
		{
			get { return item; }
		}
		internal int Index
		{
			get { return index; }
		}
		public Size Size
		{
			get { return size; }
		}
		public Size TextSize
		{
			get { return textSize; }
		}

		public string Text
		{
			get { return text; }
		}
		public Point TextLocation
		{
			get { return textLocation; }
		}
		public Point MarkerLocation
		{
			get { return markerLocation; }
		}

		Legend legend;
		public LegendItemViewData(Legend legend, ILegendItem item, int index)
		{
			this.legend = legend;
			this.item = item;
			this.index = index;
			this.text = item.GetLegendText(index);
		}

		private void CalcTextSize(Graphics gr)
		{
			textSize = GraphicUtils.MeasureText(gr, legend.Font, text);
		}
		/// <summary>
		/// Vertically centres the shorter of marker and text against the taller one. For example,
		/// text 14 high with a marker 10 high gives markerY 2, textY 0 and height 14. With the
		/// marker hidden, the text sits at 0 and sets the height.
		/// </summary>
		private void CalcVerticalLayout(out int markerY, out int textY, out int height)
		{
			markerY = legend.MarkerVisible && textSize.Height > legend.MarkerSize.Height ? textSize.Height / 2 - legend.MarkerSize.Height / 2 : 0;
			textY = legend.MarkerVisible && textSize.Height < legend.MarkerSize.Height ? legend.MarkerSize.Height / 2 - textSize.Height / 2 : 0;
			height = legend.MarkerVisible && textSize.Height < legend.MarkerSize.Height ? legend.MarkerSize.Height : textSize.Height;
		}
		/// <summary>
		/// The marker sits at the left edge, and the text starts after the marker width plus
		/// horizontal spacing.
		/// </summary>
		private void CalcHorizontalLayout(out int markerX, out int textX, out int width)
		{
			markerX = 0;
			textX = legend.MarkerVisible ? legend.MarkerSize.Width + legend.SpacingHorizontal : 0;
			width = textX + textSize.Width;
		}
		private void CalcLayout()
		{
			int markerX, textX, width;
			CalcHorizontalLayout(out markerX, out textX, out width);
			int markerY, textY, height;
			CalcVerticalLayout(out markerY, out textY, out height);

			size = new Size(width, height);
			textLocation = new Point(textX, textY);
			markerLocation = new Point(markerX, markerY);
		}

		/// <summary>
		/// The text is measured first because the layout step reads textSize.
		/// </summary>
		public void Calculate(Graphics gr)
		{
			CalcTextSize(gr);
			CalcLayout();
		}
	}
}
