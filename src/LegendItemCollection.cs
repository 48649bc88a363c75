using System.Collections;

namespace DevExpress.XtraCharts {
	/// <summary>
	/// The entries the legend shows on the current draw pass; the items stay owned by their own
	/// collections.
	/// </summary>
	public class LegendItemCollection {
		ArrayList items = new ArrayList();

		internal int ActualItemCount {
			get {
				int count = 0;
				foreach(ILegendItem item in items)
					count += item.Count;
				return count;
			}
		}
		internal ILegendItem[] ToArray { get { return (ILegendItem[])items.ToArray(typeof(ILegendItem)); } }

		internal void Clear() {
			items.Clear();
		}
		/// <summary>
		/// An item with no entries (hidden from the legend) is left out.
		/// </summary>
		internal void Register(ChartCollectionBase collection) {
			foreach(object obj in collection) {
				ILegendItem item = obj as ILegendItem;
				if(item != null && item.Count > 0)
					items.Add(item);
			}
		}
	}
}
