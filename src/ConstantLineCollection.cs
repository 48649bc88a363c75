using System.Collections.Generic;
using System.ComponentModel;

namespace DevExpress.XtraCharts {
	public class ConstantLineCollection : ChartCollectionBase {
		[Description("Provides indexed access to individual items in the collection.")]
		public ConstantLine this[int index] { get { return (ConstantLine)List[index]; } }

		internal ConstantLineCollection(Axis axis) {
			Owner = axis;
		}
		public int Add(ConstantLine constantLine) {
			int result = base.Add(constantLine);
			Changed();
			return result;
		}
		public void AddRange(ConstantLine[] constantLines) {
			base.AddRange(constantLines);
		}
		public void Remove(ConstantLine constantLine) {
			base.Remove(constantLine);
		}
		public bool Contains(ConstantLine constantLine) {
			return base.Contains(constantLine);
		}
		internal ConstantLine[] GetSubsetByShowBehindProperty(bool showBehind) {
			List<ConstantLine> result = new List<ConstantLine>();
			foreach (ConstantLine constantLine in this)
				if (constantLine.ShowBehind == showBehind)
					result.Add(constantLine);
			return result.ToArray();
		}
	}
}
