/*
 * Owner links connect chart elements into a tree. Changing and Changed notifications climb it
 * through OnChanging and OnChanged until an element with no owner or an override handles them, and
 * Loading is read the same way. Clone asks the subclass for a blank instance and then copies into
 * it with Assign. Dispose only marks the element disposed unless a subclass adds more.
 */
using System;
using System.ComponentModel;
using DevExpress.XtraCharts.Native;

namespace DevExpress.XtraCharts {
	/// <summary>
	/// Base of every chart element: knows its owner, reports changes up to the chart, and copies
	/// itself through CreateObjectForClone and Assign.
	/// </summary>
	public abstract class ChartElement : IDisposable, ICloneable {
		ChartElement owner;
		bool isDisposed;

		internal ChartElement Owner { get { return owner; } set { owner = value; } }
		/// <summary>
		/// An element with no owner reports false unless a subclass overrides this.
		/// </summary>
		protected internal virtual bool Loading { get { return owner != null && owner.Loading; } }
		protected bool IsDisposed { get { return isDisposed; } }

		protected ChartElement() {
		}
		protected ChartElement(ChartElement owner) {
			this.owner = owner;
		}
		protected abstract ChartElement CreateObjectForClone();
		internal virtual void OnChanging() {
			// Each element passes the notification to its owner; a root without an owner ends the
			// chain.
			if(owner != null)
				owner.OnChanging();
		}
		internal virtual void OnChanged() {
			if(owner != null)
				owner.OnChanged();
		}
		protected void Changing() {
			OnChanging();
		}
		protected void Changed() {
			OnChanged();
		}
		public virtual void Assign(ChartElement obj) {
		}
		public object Clone() {
			ChartElement clone = CreateObjectForClone();
			// The clone keeps whatever owner CreateObjectForClone gave it; often that is null
			// until it is added to a collection.
			clone.Assign(this);
			return clone;
		}
		protected virtual void Dispose(bool disposing) {
			isDisposed = true;
		}
		public void Dispose() {
			Dispose(true);
		}
	}
}
