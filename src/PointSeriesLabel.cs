/*
 * Adds a connector angle to the connector series label. The angle is written only when it differs
 * from 45, and Assign copies it with the inherited settings.
 */
using System.ComponentModel;

namespace DevExpress.XtraCharts {
	public class PointSeriesLabel : ConnectorSeriesLabel {
		const int DefaultAngle = 45;
		int angle = DefaultAngle;

		/// <summary>
		/// The direction of the connector from the point, in degrees counterclockwise from the
		/// right.
		/// </summary>
		[Category("Behavior"), Description("Gets or sets the angle of the label's connector, in degrees.")]
		public int Angle {
			get { return angle; }
			set {
				if(value == angle)
					return;
				Changing();
				angle = value;
				Changed();
			}
		}

		bool ShouldSerializeAngle() { return angle != DefaultAngle; }
		protected internal override bool ShouldSerialize() {
			return base.ShouldSerialize() || ShouldSerializeAngle();
		}
		protected override ChartElement CreateObjectForClone() {
			return new PointSeriesLabel();
		}
		public override void Assign(ChartElement obj) {
			base.Assign(obj);
			PointSeriesLabel label = obj as PointSeriesLabel;
			if(label == null)
				return;
			// The field is copied directly, so no Changing or Changed fires for the angle during
			// Assign.
			angle = label.angle;
		}
	}
}
