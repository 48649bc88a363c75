using System;
using System.ComponentModel.Design;

namespace DevExpress.XtraCharts.Design {
	public class ConstantLineEditor : CollectionEditor {
		public ConstantLineEditor() : base(typeof(ConstantLineCollection)) { }
		protected override Type CreateCollectionItemType() {
			return typeof(ConstantLine);
		}
	}
}
