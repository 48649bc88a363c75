/*
 * AxisX and AxisY are the two concrete axes of an XY diagram. Each fills in the Axis factory
 * methods with its own X or Y kind of view data, view info, tickmarks, title, range and grid
 * lines, and names the other as its perpendicular axis. Their orientation follows the diagram's
 * Rotated flag in opposite senses, so exactly one of the pair is vertical at any time. AxisX takes
 * its scale type from the diagram and can convert date-time or qualitative values into internal
 * scale numbers; AxisY always reports a numerical scale.
 */
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using DevExpress.XtraCharts.Native;

namespace DevExpress.XtraCharts {
    [DesignerSerializer("DevExpress.XtraCharts.Design.ChartItemSerializer,DevExpress.XtraCharts.v6.1", "System.ComponentModel.Design.Serialization.CodeDomSerializer")]
    public sealed class AxisX : Axis {
        /// <summary>
        /// Base-class placement logic (GetPosition, text sides, title angle) reads the range and
        /// Reverse setting of this partner axis.
        /// </summary>
        protected override Axis PerpendicularAxis { get { return Diagram.AxisY; } }
        internal AxisX(XYDiagram diagram) : base (diagram) {        }

        protected override AxisViewData CreateViewData() { return new AxisXViewData(this); }
        protected override InterlacedAreasViewInfo CreateInterlacedViewInfo() { return new InterlacedAreasXViewInfo(this); }
        protected override AxisViewInfo CreateViewInfo() { return new AxisXViewInfo(this); }

        protected override Tickmarks CreateTickmarks() { return new TickmarksX(this); }
        protected override AxisTitle CreateAxisTitle() { return new AxisTitleX(this); }
        protected override AxisRange CreateAxisRange() { return new AxisXRange(this); }
        protected override GridLines CreateGridLines() { return new GridLinesX(this); }

        /// <summary>
        /// When Rotated is true, the argument axis runs vertically.
        /// </summary>
        protected internal override bool Vertical { get { return Diagram.Rotated; } }

        /// <summary>
        /// X is the diagram's argument direction, so the parameters pass through in their given
        /// order; compare the swapped call in AxisY.
        /// </summary>
        protected internal override Point GetScreenPoint(double axisArgument, double axisValue, int axisSelfOffset, int axisNormalOffset) {
            return Diagram.GetScreenPoint(axisArgument, axisValue, axisSelfOffset, axisNormalOffset);
        }

        protected override ChartElement CreateObjectForClone() {
            return new AxisX(null);
        }

        protected internal override ScaleType ScaleType { get { return Diagram.ScaleTypeX; } }

        /// <summary>
        /// Looks the date up in the chart's date-time scale. If the chart has no such scale, the
        /// call raises InvalidScaleTypeException with a localized message rather than failing on
        /// null.
        /// </summary>
        public double GetScaleInternalValue(System.DateTime dateTimeValue) {
            if (Diagram.Chart.DtScale == null)
                throw new InvalidScaleTypeException(Localization.ChartLocalizer.GetString(Localization.ChartStringId.MsgInvalidScaleType));
            return Diagram.Chart.DtScale[dateTimeValue];
        }
        /// <summary>
        /// Does the same lookup for a category string in the qualitative scale, with the same
        /// exception when that scale is absent.
        /// </summary>
        public double GetScaleInternalValue(string qualitativeValue) {
            if (Diagram.Chart.QuScale == null)
                throw new InvalidScaleTypeException(Localization.ChartLocalizer.GetString(Localization.ChartStringId.MsgInvalidScaleType));
            return Diagram.Chart.QuScale[qualitativeValue];
        }
    }
    [DesignerSerializer("DevExpress.XtraCharts.Design.ChartItemSerializer,DevExpress.XtraCharts.v6.1", "System.ComponentModel.Design.Serialization.CodeDomSerializer")]
    public sealed class AxisY : Axis {
        protected override Axis PerpendicularAxis { get { return Diagram.AxisX; } }
        internal AxisY(XYDiagram diagram) : base(diagram) { }

        protected override AxisViewData CreateViewData() { return new AxisYViewData(this); }
        protected override InterlacedAreasViewInfo CreateInterlacedViewInfo() { return new InterlacedAreasYViewInfo(this); }
        protected override AxisViewInfo CreateViewInfo() { return new AxisYViewInfo(this); }

        protected override Tickmarks CreateTickmarks() { return new TickmarksY(this); }
        protected override AxisTitle CreateAxisTitle() { return new AxisTitleY(this); }
        protected override AxisRange CreateAxisRange() { return new AxisYRange(this); }
        protected override GridLines CreateGridLines() { return new GridLinesY(this); }

        protected internal override bool Vertical { get { return !Diagram.Rotated; } }

        // The axis' own direction is the diagram's value direction, so argument and value swap.
        protected internal override Point GetScreenPoint(double axisArgument, double axisValue, int axisSelfOffset, int axisNormalOffset) {
            return Diagram.GetScreenPoint(axisValue, axisArgument, axisNormalOffset, axisSelfOffset);
        }

        protected override ChartElement CreateObjectForClone() {
            return new AxisY(null);
        }

        /// <summary>
        /// The value axis ignores the diagram's settings and always reports a numerical scale,
        /// unlike AxisX.
        /// </summary>
        protected internal override ScaleType ScaleType { get { return ScaleType.Numerical; } }
    }
    /// <summary>
    /// Thrown by AxisX.GetScaleInternalValue when the requested kind of scale is not present on the
    /// chart.
    /// </summary>
    public class InvalidScaleTypeException : System.Exception {
        public InvalidScaleTypeException(string message) : base(message){
        }
    }
}
