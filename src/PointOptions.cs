/*
 * Holds one PercentOptions child, created with this element as its owner, and forwards the
 * serialization check and Assign to it, so these options are written only when the child reports
 * something to write.
 */
using System.ComponentModel;
using System.Web.UI;

namespace DevExpress.XtraCharts {
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class PointOptions : ChartElement {
		PercentOptions percentOptions;

		internal PointOptions(ChartElement owner) : base(owner) {
			percentOptions = new PercentOptions(this);
		}

		[Category("Behavior"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets the settings of values shown as percentages.")]
		public PercentOptions PercentOptions { get { return percentOptions; } }

		bool ShouldSerializePercentOptions() { return percentOptions.ShouldSerialize(); }
		internal bool ShouldSerialize() { return ShouldSerializePercentOptions(); }
		protected override ChartElement CreateObjectForClone() {
			// Clones start without an owner; the constructor still gives the clone's
			// PercentOptions the clone itself as owner.
			return new PointOptions(null);
		}
		public override void Assign(ChartElement obj) {
			base.Assign(obj);
			PointOptions options = obj as PointOptions;
			if(options == null)
				return;
			// Copies into the existing child instead of replacing it, so a reference taken from
			// PercentOptions stays valid after Assign.
			percentOptions.Assign(options.percentOptions);
		}
	}
}
