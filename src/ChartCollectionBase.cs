/*
 * A collection of chart elements that keeps each element attached to the collection's owner and
 * tells that owner about every change. Inserting an element sets its owner and then notifies;
 * removing an element or clearing the collection also notifies. Swap and Assign write to InnerList
 * to avoid the per-item hooks, then raise one Changed. Assign refills the collection with clones
 * of the other collection's elements.
 */
using System;
using System.Collections;
using System.ComponentModel.Design.Serialization;

namespace DevExpress.XtraCharts {
	/// <summary>
	/// Typed collections of chart elements derive from this; an added element gets the
	/// collection's owner as its own.
	/// </summary>
	[DesignerSerializer("DevExpress.XtraCharts.Design.ChartCollectionSerializer,DevExpress.XtraCharts.v6.1", "System.ComponentModel.Design.Serialization.CodeDomSerializer")]
	public abstract class ChartCollectionBase : CollectionBase {
		ChartElement owner;

		protected internal ChartElement Owner { get { return owner; } set { owner = value; } }

		/// <summary>
		/// The owner is set before the notification, so the owner sees the new element already
		/// attached.
		/// </summary>
		protected override void OnInsertComplete(int index, object value) {
			((ChartElement)value).Owner = owner;
			base.OnInsertComplete(index, value);
			Changed();
		}
		protected override void OnRemoveComplete(int index, object value) {
			base.OnRemoveComplete(index, value);
			Changed();
		}
		protected override void OnClearComplete() {
			base.OnClearComplete();
			Changed();
		}
		protected int Add(ChartElement element) {
			return List.Add(element);
		}
		protected void AddRange(ChartElement[] elements) {
			// Each element goes through List, so every one sets its owner and raises its own
			// notification.
			foreach(ChartElement element in elements)
				List.Add(element);
		}
		protected void Remove(ChartElement element) {
			List.Remove(element);
		}
		protected void Swap(ChartElement element1, ChartElement element2) {
			int index1 = List.IndexOf(element1);
			int index2 = List.IndexOf(element2);
			if(index1 < 0 || index2 < 0)
				return;
			// Writing to InnerList skips the set hooks, so only the single Changed below fires; if
			// either element is missing, nothing changes.
			InnerList[index1] = element2;
			InnerList[index2] = element1;
			Changed();
		}
		protected bool Contains(ChartElement element) {
			return List.Contains(element);
		}
		protected int IndexOf(ChartElement element) {
			return List.IndexOf(element);
		}
		protected void Changed() {
			// Without an owner, changes are not reported anywhere.
			if(owner != null)
				owner.OnChanged();
		}
		internal void Assign(ChartCollectionBase collection) {
			// Clearing InnerList skips the clear hook. Each cloned element then gets this owner
			// through the insert hook, and a final Changed follows.
			InnerList.Clear();
			foreach(ChartElement element in collection)
				Add((ChartElement)element.Clone());
			Changed();
		}
	}
}
