/*
 * Lays out and paints one axis title. CalculateAndDraw first fills the shared location, angle and
 * text-position fields from the title and its axis, skipping everything for a hidden title. Draw
 * then registers the title's text region with the chart's hit-test controller and paints the
 * rotated string. The brush depends on the title's hit-test state. Draw relies on those fields, so
 * it must follow a successful Calculate.
 */
namespace DevExpress.XtraCharts.Native {
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    public class AxisTitleViewInfo {
        AxisTitle title;
        Point location;
        int actualAngle;
        NearTextPosition position;

        public Point Location { get { return location; } }
        public int ActualAngle { get { return actualAngle; } }
        public NearTextPosition Position { get { return position; } }

        public AxisTitleViewInfo(AxisTitle title) {
            this.title = title;
        }

        /// <summary>
        /// Measures at angle 0, so the width, and the offset derived from it, come from the text's
        /// length whatever its rotation.
        /// </summary>
        int MeasureText(Graphics gr) {
            return RotatedTextUtils.GetBoundsNearPoint(gr, Point.Empty, title.Font, title.Text, 0, NearTextPosition.Bottom).Width;
        }
        Region CalcRegion(Graphics gr) {
            return RotatedTextUtils.GetRegionNearPoint(gr, location, title.Font, title.Text, actualAngle, position);
        }
        void RegisterTitleInHitTestController(Graphics gr) {
            Region region = CalcRegion(gr);
            HitTestParams hParams = new HitTestParams(title, region);
            title.Axis.Diagram.Chart.HitTestController.Register(hParams);
        }

        /// <summary>
        /// Returning false for a hidden title means nothing is registered or painted.
        /// </summary>
        bool Calculate(Graphics gr) {
            if (!title.Visible) return false;
            location = CalcLocation(gr);
            actualAngle = title.Axis.GetAxisTitleActualAngle();
            position = title.Axis.GetNearTextPosition();
            return true;
        }
        void Draw(Graphics gr) {
            // The hit-test region is built from the same location, angle and position used for
            // painting.
            RegisterTitleInHitTestController(gr);
            using (StringFormat format = StringFormat.GenericDefault.Clone() as StringFormat) {
                IHitTest hitTest = title;
                using (Brush tBrush = GraphicUtils.CreateBrush(hitTest.State, title.ActualTextColor)) {
                        RotatedTextUtils.DrawRotatedStringNearPoint(gr, title.Text, title.Font, tBrush, location, position, format,
                            actualAngle, !hitTest.State.Normal, title.Antialiasing);
                }
            }
        }
        Point CalcLocation(Graphics gr) {
            return title.Axis.GetScreenPoint(title.Location, title.Axis.AxisPos, GetSelfOffset(gr), title.Axis.GetAxisTitleOffset());
        }
        /// <summary>
        /// For text 101 pixels wide the offset is floor(50.5) = 50. That gives 50 for Near, -50 for
        /// Far and 0 for Center, passed to GetScreenPoint.
        /// </summary>
        int GetSelfOffset(Graphics gr) {
            int offset = (int)Math.Floor(MeasureText(gr) * 0.5);

            switch (title.Alignment) {
                case StringAlignment.Near:
                    return offset;
                case StringAlignment.Center:
                    return 0;
                case StringAlignment.Far:
                    return -offset;
                default:
                    throw new DefaultSwitchException();
            }
        }
        public void CalculateAndDraw(Graphics gr) {
            if (Calculate(gr)) Draw(gr);
        }
    }
}
