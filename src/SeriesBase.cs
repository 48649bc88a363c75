/*
 * Owns a series' view and label and keeps them paired through SetView. SetView parents both to
 * this element and asks the view for a fresh label. The View setter rejects null and ignores the
 * view already set.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using DevExpress.XtraCharts.Native;

namespace DevExpress.XtraCharts {
	/// <summary>
	/// Keeps the view and the label that fits it: a new view brings a new label.
	/// </summary>
	public abstract class SeriesBase : ChartElement {
		SeriesViewBase view;
		SimpleSeriesLabel label;

		/// <summary>
		/// Null when the owner is not a Chart.
		/// </summary>
		internal new Chart Owner { get { return base.Owner as Chart; } }

		[Category("Elements"), RefreshProperties(RefreshProperties.All)]
		[Description("Gets or sets the view that draws the series.")]
		public SeriesViewBase View {
			get { return view; }
			set {
				if(value == null)
					throw new ArgumentNullException("value");
				if(value == view)
					return;
				Changing();
				SetView(value);
				Changed();
			}
		}
		[Category("Elements"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets the settings of the point labels.")]
		public SimpleSeriesLabel Label { get { return label; } }

		protected void SetView(SeriesViewBase view) {
			this.view = view;
			view.Owner = this;
			// The old label and its settings are dropped, so a new view starts with the label its
			// type creates.
			label = view.CreateSeriesLabel();
			label.Owner = this;
		}
		public override void Assign(ChartElement obj) {
			base.Assign(obj);
			SeriesBase series = obj as SeriesBase;
			if(series == null)
				return;
			// The view is cloned, not shared. The label must be assigned after SetView, since
			// SetView replaces it.
			SetView((SeriesViewBase)series.view.Clone());
			label.Assign(series.label);
		}
	}
}
