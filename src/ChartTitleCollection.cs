using System.Drawing;
using DevExpress.XtraCharts.Native;

namespace DevExpress.XtraCharts {
	/// <summary>
	/// The chart's titles; each takes its room from the side it docks to, in collection order.
	/// </summary>
	public class ChartTitleCollection : ChartCollectionBase {
		public ChartTitle this[int index] { get { return (ChartTitle)List[index]; } }

		internal ChartTitleCollection(ChartElement owner) {
			Owner = owner;
		}
		public int Add(ChartTitle title) {
			int index = base.Add(title);
			Changed();
			return index;
		}
		public void AddRange(ChartTitle[] titles) {
			base.AddRange(titles);
		}
		public void Remove(ChartTitle title) {
			base.Remove(title);
		}
		internal Rectangle ModifyChartBounds(Graphics gr, Rectangle bounds) {
			foreach(ChartTitle title in this)
				if(title.ActualVisible)
					bounds = title.Docking.CutBounds(bounds, new ChartTitleViewData(gr, title).Rect);
			return bounds;
		}
		/// <summary>
		/// Each title is placed against what the earlier ones left, aligned in the whole bounds.
		/// </summary>
		internal void DrawContent(Graphics gr, Rectangle bounds) {
			Rectangle rest = bounds;
			using(Region occupied = new Region(Rectangle.Empty)) {
				foreach(ChartTitle title in this) {
					if(!title.ActualVisible)
						continue;
					ChartTitleViewData data = new ChartTitleViewData(gr, title);
					new ChartTitleViewInfo(title).CalculateAndDraw(gr, data, rest, bounds, occupied);
					rest = title.Docking.CutBounds(rest, data.Rect);
				}
			}
		}
	}
}
