/*
 * Holds two chart pieces: PieDrawOptions, which gives custom-drawing code the border and fill
 * style of a pie view, and ConnectorSeriesLabel, an abstract series label that adds a connection
 * line with visibility, length, color and style settings. PieDrawOptions takes clones of the
 * view's Border and ActualFillStyle when built, and DeepClone copies another instance's clones.
 * The label's setters wrap each change in Changing and Changed calls. Serialization checks, size
 * calculation and Assign all take the line settings into account.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Web.UI;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Localization;
namespace DevExpress.XtraCharts {
    public class PieDrawOptions : DrawOptions {
        CustomBorder border;
        PolygonFillStyle fillStyle;
        [Description("Gets the pie series view's border settings when implementing custom drawing in the chart control.")]
        public CustomBorder Border { get { return border; } }
        [Description("Gets the pie series view's fill style settings when implementing custom drawing in the chart control.")]
        public PolygonFillStyle FillStyle { get { return fillStyle; } }
        internal PieDrawOptions(PieSeriesView view)
            : base(view) {
            border = (CustomBorder)view.Border.Clone();
            fillStyle = (PolygonFillStyle)view.ActualFillStyle.Clone();
        }
        /// <summary>
        /// Only CreateInstance calls this constructor; the fields stay null until DeepClone fills
        /// them.
        /// </summary>
        PieDrawOptions() { }
        protected override DrawOptions CreateInstance() { return new PieDrawOptions(); }
        protected override void DeepClone(object obj) {
            base.DeepClone(obj);
            // If obj is not a PieDrawOptions, only the base state is copied and border and
            // fillStyle stay as they were.
            PieDrawOptions options = obj as PieDrawOptions;
            if (options != null) {
                border = (CustomBorder)options.border.Clone();
                fillStyle = (PolygonFillStyle)options.fillStyle.Clone();
            }
        }
    }
    public abstract class ConnectorSeriesLabel : SimpleSeriesLabel {
        static readonly int DefaultLineLength = 10;
        LineStyle lineStyle;
        int lineLength = DefaultLineLength;
        bool lineVisible = true;
        Color lineColor;
        [Category("Appearance"),
        Description("Gets or sets a value which specifies whether the connection lines of series labels are visible."), RefreshProperties(RefreshProperties.All)]
        public bool LineVisible {
            get { return lineVisible; }
            set {
                // Setting the current value returns early, so Changing and Changed fire only on a
                // real change.
                if (value == lineVisible) return;
                Changing();
                lineVisible = value;
                Changed();
            }
        }
        [Category("Behavior"),
       Description("Gets or sets the length of series labels' connection lines."), RefreshProperties(RefreshProperties.All)]
        public int LineLength {
            get { return lineLength; }
            set {
                if (value == lineLength) return;
                // Accepts 0 through 999; a negative value or 1000 and above throws a localized
                // ArgumentException and leaves the old length.
                if (value < 0 || value >= 1000)
                    throw new ArgumentException(ChartLocalizer.GetString(ChartStringId.MsgIncorrectSeriesLabelLineLength));
                Changing();
                lineLength = value;
                Changed();
            }
        }
        [Category("Appearance"),
        Description("Gets or sets the color of series labels' connection lines."), RefreshProperties(RefreshProperties.All)]
        public Color LineColor {
            get { return lineColor; }
            set {
                if (value == lineColor) return;
                Changing();
                lineColor = value;
                Changed();
            }
        }
        [Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        Description("Gets the style settings for the connection lines of series labels."),
        TypeConverter(typeof(ExpandableObjectConverter)),
        PersistenceMode(PersistenceMode.InnerProperty)]
        public LineStyle LineStyle {
            get { return lineStyle; }
        }
        protected ConnectorSeriesLabel() {
            // The style gets this label as its owner, and because LineStyle has no setter this one
            // instance serves for the label's lifetime.
            this.lineStyle = new LineStyle(this);
        }
        /// <summary>
        /// Each ShouldSerialize method reports true only away from the defaults: an empty color,
        /// visible lines, and a length of 10.
        /// </summary>
        bool ShouldSerializeLineColor() {
            return !lineColor.IsEmpty;
        }
        bool ShouldSerializeLineVisible() {
            return !lineVisible;
        }
        bool ShouldSerializeLineLength() {
            return lineLength != DefaultLineLength;
        }
        /// <summary>
        /// The label is persisted if the base label or any line setting, including the style,
        /// differs from its default.
        /// </summary>
        protected internal override bool ShouldSerialize() {
            return base.ShouldSerialize() || ShouldSerializeLineColor() || ShouldSerializeLineVisible() || ShouldSerializeLineLength() || lineStyle.ShouldSerialize();
        }
        void ResetLineColor() {
            LineColor = Color.Empty;
        }
        protected internal override SizeF CalcMaxBoundSize(Graphics gr, int pointIndex) {
            SizeF boundSize = base.CalcMaxBoundSize(gr, pointIndex);
            // Adds room for the line on both axes, so a base size of 40 by 15 with the default
            // length of 10 becomes 50 by 25.
            boundSize.Width += lineLength;
            boundSize.Height += lineLength;
            return boundSize;
        }
        public override void Assign(ChartElement obj) {
            base.Assign(obj);
            ConnectorSeriesLabel label = obj as ConnectorSeriesLabel;
            if (label == null)
                return;
            // Fields are written directly rather than through the setters, so Changing and Changed
            // do not fire and the length range check is skipped.
            lineLength = label.lineLength;
            lineVisible = label.lineVisible;
            lineColor = label.lineColor;
            lineStyle.Assign(label.lineStyle);
        }
    }
}
