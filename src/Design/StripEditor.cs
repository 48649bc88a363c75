using System;
using System.ComponentModel.Design;

namespace DevExpress.XtraCharts.Design {
	public class StripEditor : CollectionEditor {
		public StripEditor() : base(typeof(StripCollection)) { }
		protected override Type CreateCollectionItemType() {
			return typeof(Strip);
		}
	}
}
