using System;
using System.ComponentModel.Design;

namespace DevExpress.XtraCharts.Design {
	public class CustomAxisLabelEditor : CollectionEditor {
		public CustomAxisLabelEditor() : base(typeof(CustomAxisLabelCollection)) { }
		protected override Type CreateCollectionItemType() {
			return typeof(CustomAxisLabel);
		}
	}
}
