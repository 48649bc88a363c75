/*
 * Computes where a series label's connector line runs and draws it. Calculate corrects the angle
 * through the point mapping, then derives the middle and end points from LabelLocation, and only
 * then defers to the base calculation. CalcBorderLeftTopPoint positions the label text from
 * endPoint according to the connector style. CalculateAndDrawConnector ties the steps together by
 * painting only after a successful calculation.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevExpress.XtraCharts.Native {
    public abstract class ConnectorSeriesLabelViewInfo : SimpleSeriesLabelViewInfo {
        #region fields & properties
        PointF middlePoint;
        public PointF MiddlePoint { get { return middlePoint; } }

        PointF endPoint;
        public PointF EndPoint { get { return endPoint; } }

        ConnectorSeriesLabel label;
        ConnectorStyle connectorStyle;
        public ConnectorStyle ConnectorStyle { get { return connectorStyle; } }

        double angle;
        public double Angle { get { return angle; } }

        RectangleF bounds;
        #endregion

        public ConnectorSeriesLabelViewInfo(ConnectorSeriesLabel label, ConnectorStyle connectorStyle, RectangleF bounds, double angle, PointF point, int seriesPointIndex, Color pointColor)
            : base(label, point, seriesPointIndex, false, pointColor) {
            this.label = label;
            this.connectorStyle = connectorStyle;
            this.bounds = bounds;
            // The angle is normalized once here; Calculate may still correct it through the
            // mapping.
            this.angle = MathUtils.NormalizeRadian(angle);
        }

        /// <summary>
        /// Y is subtracted because screen Y grows downward. Example: angle 0, LineLength 10, start
        /// (100,50) gives middle (110,50). For BrokenLine, endPoint keeps the middle point's Y and
        /// moves X past bounds.Right or bounds.Left by LineLength, which makes the second segment
        /// horizontal.
        /// </summary>
        void CalcPoints(double angle, ConnectorStyle connectorStyle, RectangleF bounds, PointF startPoint, out PointF middlePoint, out PointF endPoint) {
            if (connectorStyle == ConnectorStyle.NoLine) {
                middlePoint = endPoint = startPoint;
            } else {
                double x = startPoint.X + Math.Cos(angle) * label.LineLength;
                double y = startPoint.Y - Math.Sin(angle) * label.LineLength;
                endPoint = middlePoint = new PointF((float)x, (float)y);
                if (connectorStyle == ConnectorStyle.BrokenLine) {
                    int cosSign, sinSign;
                    CalcAngleQuadrant(angle, out cosSign, out sinSign);
                    if (cosSign >= 0) endPoint.X = bounds.Right + label.LineLength;
                    else if (cosSign < 0) endPoint.X = bounds.Left - label.LineLength;
                }
            }
        }

        /// <summary>
        /// The text is laid out as if the tangent were horizontal, at 0 for the right side or PI
        /// for the left, matching the horizontal leg of the broken line.
        /// </summary>
        PointF CalcBorderLeftTopPointForBrokenLine(PointF point, SizeF textSize) {
            int cosSign, sinSign;
            GetAngleQuadrant(angle, out cosSign, out sinSign);
            double tangent = (cosSign >= 0) ? 0 : Math.PI;
            return CalcBorderLeftTopPointForTangentDrawing(point, textSize, tangent);
        }

        /// <summary>
        /// Each sign is the result of CompareDoubles against zero, so values very close to zero are
        /// handled by that method's tolerance.
        /// </summary>
        void GetAngleQuadrant(double angleRadian, out int cosSign, out int sinSign) {
            cosSign = MathUtils.CompareDoubles(Math.Cos(angleRadian), 0);
            sinSign = MathUtils.CompareDoubles(Math.Sin(angleRadian), 0);
        }

        /// <summary>
        /// This checks whether the angle is a multiple of 90 degrees. PI gives q = 2, which counts
        /// as normal; PI/4 gives q = 0.5, which does not. Only slanted lines are antialiased.
        /// </summary>
        bool IsAngleNormal(double angle) {
            double q = Math.Abs(angle) / (Math.PI / 2);
            return MathUtils.CompareDoubles(q, Math.Round(q)) == 0;
        }

        /// <summary>
        /// An explicit LineColor takes precedence; an empty color falls back to the automatic color
        /// derived from PointColor.
        /// </summary>
        Color CalcActualLineColor() {
            Color actualColor = label.LineColor;
            return (!actualColor.IsEmpty) ? actualColor : CalcLabelAutomaticColor(PointColor);
        }

        /// <summary>
        /// The connector is drawn in two segments, LabelLocation to middle and middle to end. For
        /// StraightLine the second segment has zero length. The finally block sets
        /// SmoothingMode.Default even when drawing throws.
        /// </summary>
        void PaintConnector(Graphics gr) {
            if (label.LineVisible) {
                if(!IsAngleNormal(angle))
                    gr.SmoothingMode = SmoothingMode.AntiAlias;
                try {
                    Color connectorColor = CalcActualLineColor();
                    label.LineStyle.DrawLine(gr, Point.Round(LabelLocation), Point.Round(middlePoint), connectorColor, LineCap.Round, LineCap.Round);
                    label.LineStyle.DrawLine(gr, Point.Round(middlePoint), Point.Round(endPoint), connectorColor, LineCap.Round, LineCap.Round);
                } finally {
                    gr.SmoothingMode = SmoothingMode.Default;
                }
            }
        }
        /// <summary>
        /// NoLine centers the text on the label location, StraightLine continues it along the angle
        /// from endPoint, and BrokenLine places it horizontally.
        /// </summary>
        protected override PointF CalcBorderLeftTopPoint(SizeF textSize, IPointMapping mapping) {
            switch (connectorStyle) {
                case ConnectorStyle.NoLine: return CalcBorderLeftTopPointForCenterDrawing(LabelLocation, textSize);
                case ConnectorStyle.StraightLine: return CalcBorderLeftTopPointForTangentDrawing(endPoint, textSize, angle);
                case ConnectorStyle.BrokenLine: return CalcBorderLeftTopPointForBrokenLine(endPoint, textSize);
                default: throw new DefaultSwitchException();
            }
        }
        /// <summary>
        /// Because of the Calculated guard, the mapping correction and the point calculation run
        /// only once. The points are set before base.Calculate so endPoint is ready for
        /// CalcBorderLeftTopPoint.
        /// </summary>
        protected override bool Calculate(Graphics gr, IPointMapping mapping) {
            if (Calculated)
                return true;
            if (mapping != null)
                angle = mapping.CorrectAngle(angle);
            CalcPoints(angle, connectorStyle, bounds, LabelLocation, out middlePoint, out endPoint);

            return base.Calculate(gr, mapping);
        }

        /// <summary>
        /// Painting is skipped when Calculate returns false.
        /// </summary>
        public void CalculateAndDrawConnector(Graphics gr, IPointMapping mapping) {
            if (this.Calculate(gr, mapping))
                this.PaintConnector(gr);
        }
    }
}
