/*
 * Axis holds the settings shared by the X and Y axes of an XY diagram and turns them into layout
 * and drawing work. Subclasses supply the orientation, the scale type, the perpendicular partner
 * axis and factories for every helper object; the constructor builds all helpers once and they
 * live as long as the axis. Property setters wrap each change in Changing and Changed, while
 * Assign copies state silently. Drawing happens in passes: CalcSize or DrawInterlacedAreas
 * rebuilds the view data that GridInfo, MinorValues and automatic grid spacing read, and
 * DrawContent builds a fresh view info. Layout code reads the position through GetPosition, so a
 * Zero axis falls back to an edge when zero is outside the partner's range.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Web.UI;
using DevExpress.XtraCharts.Native;
using DevExpress.XtraCharts.Design;
using DevExpress.XtraCharts.Localization;

namespace DevExpress.XtraCharts {
    public abstract class Axis : ChartElement, IHitTest {
        protected internal abstract ScaleType ScaleType { get; }
        protected abstract Axis PerpendicularAxis { get; }
        protected internal abstract bool Vertical { get; }
        protected abstract Tickmarks CreateTickmarks();
        protected abstract AxisTitle CreateAxisTitle();
        protected abstract AxisViewData CreateViewData();
        protected abstract InterlacedAreasViewInfo CreateInterlacedViewInfo();
        protected abstract AxisViewInfo CreateViewInfo();
        protected abstract AxisRange CreateAxisRange();
        protected abstract GridLines CreateGridLines();
        protected internal abstract Point GetScreenPoint(double axisArgument, double axisValue, int axisSelfOffset, int axisNormalOffset);

        /// <summary>
        /// These defaults match the DefaultValue attributes and the ShouldSerialize checks below;
        /// keep all three in step when changing one.
        /// </summary>
        int thickness = 1;
        bool visible = true;
        AxisPosition position = AxisPosition.Min;
        double gridSpacing = 1;
        bool gridSpacingAuto = true;
        int indent = 6;
        bool interlaced = false;
        /// <summary>
        /// Color.Empty means the appearance scheme supplies the color; see ActualColor.
        /// </summary>
        Color color = Color.Empty;
        bool reverse = false;

        AxisRange range;
        NumericOptions numericOptions;
        Color interlacedColor = Color.Empty;
        RectangleFillStyle interlacedFillStyle;
        GridLines gridLines;
        Tickmarks tickmarks;
        AxisLabel label;
        AxisTitle title;
        StripCollection strips;
        ConstantLineCollection constantLines;
        CustomAxisLabelCollection customLabels;
        /// <summary>
        /// View objects are rebuilt on each layout or draw pass and are null until the first one.
        /// </summary>
        AxisViewData viewData = null;
        InterlacedAreasViewInfo interlacedViewInfo = null;
        AxisViewInfo viewInfo = null;

        HitTestState hitTestState = new HitTestState();

        AxisAppearance Appearance { get { return CommonUtils.GetActualAppearance(this).XYDiagramAppearance.AxisAppearance; } }

        /// <summary>
        /// An explicit color wins, and Empty falls back to the axis color of the diagram
        /// appearance. The next two lines apply the same rule to the interlace color and to the
        /// fill style, where FillMode.Empty marks an unset style.
        /// </summary>
        internal Color ActualColor { get { return color != Color.Empty ? color : Appearance.Color; } }
        internal Color ActualInterlacedColor { get { return interlacedColor != Color.Empty ? interlacedColor : Appearance.InterlacedColor; } }
        internal RectangleFillStyle ActualInterlacedFillStyle { get { return interlacedFillStyle.FillMode != FillMode.Empty ? interlacedFillStyle : Appearance.InterlacedFillStyle; } }
        /// <summary>
        /// This is valid only after CalcSize or DrawInterlacedAreas has built view data. The assert
        /// catches earlier reads in debug builds only.
        /// </summary>
        internal AxisGridInfo GridInfo {
            get {
                Debug.Assert(viewData != null, "viewData can't be null");
                return viewData.GridInfo;
            }
        }
        internal double[] MinorValues {
            get {
                Debug.Assert(viewData != null, "viewData can't be null");
                return viewData.MinorValues;
            }
        }
        /// <summary>
        /// Offsets grow toward positive coordinates for an axis resolved to Max, and toward
        /// negative ones otherwise, including Zero. SignOfOffset2 points the other way.
        /// </summary>
        internal int SignOfOffset1 { get { return GetPosition() == AxisPosition.Max ? 1 : -1; } }
        internal int SignOfOffset2 { get { return -SignOfOffset1; } }
        /// <summary>
        /// Both halves come from splitting the thickness; ThicknessUtils decides how an odd
        /// thickness is divided.
        /// </summary>
        internal int Offset1 { get { int h1, h2; ThicknessUtils.SplitToHalves(thickness, this, out h1, out h2); return h1; } }
        internal int Offset2 { get { int h1, h2; ThicknessUtils.SplitToHalves(thickness, this, out h1, out h2); return h2; } }

        internal XYDiagram Diagram { get { return (XYDiagram)Owner; } }

        /// <summary>
        /// The infinite values stand for the low or high end of the partner axis, whatever its
        /// range. An unknown enum value throws DefaultSwitchException.
        /// </summary>
        protected internal double AxisPos {
            get {
                switch (GetPosition()) {
                    case AxisPosition.Min:
                        return double.NegativeInfinity;
                    case AxisPosition.Max:
                        return double.PositiveInfinity;
                    case AxisPosition.Zero:
                        return 0;
                    default:
                        throw new DefaultSwitchException();
                }
            }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Gets the tickmark settings of an axis.")]
        [Category("Elements")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public Tickmarks Tickmarks { get { return tickmarks; } }

        [TypeConverter("DevExpress.XtraCharts.Design.GridSpacingConverter,DevExpress.XtraCharts.v6.1")]
        [RefreshProperties(RefreshProperties.All)]
        [Description("Gets or sets a numeric interval between the axis' grid lines.")]
        [Category("Behavior")]
        public double GridSpacing {
            get { return gridSpacing; }
            // Assigning a value outside loading also switches automatic spacing off, so a spacing
            // set by hand is kept; during loading the persisted GridSpacingAuto flag is left
            // alone. Setting the current value raises no change events.
            set {
                if (value == gridSpacing)
                    return;
                Changing();
                gridSpacing = value;
                if (!Loading)
                    gridSpacingAuto = false;
                Changed();
            }
        }

        [Description("Gets or sets a value that specifies whether the spacing of grid lines is calculated automatically based upon the major tickmarks of the axis.")]
        [TypeConverter("DevExpress.XtraCharts.Design.GridSpacingAutoConverter,DevExpress.XtraCharts.v6.1")]
        [RefreshProperties(RefreshProperties.All)]
        [Category("Behavior")]
        public bool GridSpacingAuto {
            get { return gridSpacingAuto; }
            set {
                if (value == gridSpacingAuto)
                    return;
                Changing();
                gridSpacingAuto = value;
                // The spacing is recalculated only when not loading and the diagram already has
                // non-empty bounds. Switching auto off keeps the last spacing, because
                // UpdateAutoGridSpacing does nothing then.
                if (!Loading && !((IPointTarget)Diagram).Bounds.IsEmpty)
                    UpdateAutoGridSpacing(double.NaN);
                Changed();
            }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [Description("Gets the grid lines settings.")]
        [Category("Elements")]
        public GridLines GridLines { get { return gridLines; } }

        [Description("Gets or sets the thickness of the axis.")]
        [DefaultValue(1)]
        [Category("Appearance")]
        public int Thickness {
            get { return thickness; }
            set {
                if (value == thickness)
                    return;
                // Zero and negative thicknesses are rejected before any change notification is
                // raised.
                if (value <= 0)
                    throw new ArgumentException(ChartLocalizer.GetString(ChartStringId.MsgIncorrectAxisThickness));
                Changing();
                thickness = value;
                Changed();
            }
        }
        [DefaultValue(true)]
        [Description("Gets or sets whether the axis is visible.")]
        [Category("Appearance")]
        public bool Visible {
            get { return visible; }
            set {
                if (value == visible)
                    return;
                Changing();
                visible = value;
                Changed();
            }
        }
        [DefaultValue(false)]
        [Description("Gets or sets whether the axis is reversed.")]
        [Category("Behavior")]
        public bool Reverse {
            get { return reverse; }
            set {
                if (value == reverse)
                    return;
                Changing();
                reverse = value;
                Changed();
            }
        }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [Description("Gets the settings that specify the range of the axis coordinates.")]
        [Category("Behavior")]
        public AxisRange Range { get { return range; } }

        [DefaultValue(AxisPosition.Min)]
        [RefreshProperties(RefreshProperties.All)]
        [Description("Gets or sets the position of the current axis relative to another axis.")]
        [Category("Behavior")]
        public AxisPosition Position {
            get { return position; }
            set {
                if (value == position)
                    return;
                Changing();
                position = value;
                Changed();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [Description("Gets the axis label settings.")]
        [Category("Elements")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public AxisLabel Label { get { return label; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [Description("Gets the axis title settings.")]
        [Category("Elements")]
        public AxisTitle Title { get { return title; } }

        [DefaultValue(6)]
        [TypeConverter("DevExpress.XtraCharts.Design.AxisIndentTypeConverter,DevExpress.XtraCharts.v6.1")]
        [Description("Gets or sets by how much the axis is indented from the Chart control's border.")]
        [Category("Behavior")]
        public int Indent {
            get { return indent; }
            set {
                // Unlike most setters here, this one has no same-value shortcut: after the
                // non-negative check, Changing and Changed fire on every assignment.
                if (value < 0)
                    throw new ArgumentException(ChartLocalizer.GetString(ChartStringId.MsgIncorrectAxisIndent));
                Changing();
                indent = value;
                Changed();
            }
        }
        [DefaultValue(false)]
        [Description("Gets or sets whether interlacing is applied to the axis.")]
        [Category("Appearance")]
        public bool Interlaced {
            get { return interlaced; }
            set {
                // There is no same-value shortcut, so change notifications fire even when the
                // value is unchanged; Color and InterlacedColor below behave the same way.
                Changing();
                interlaced = value;
                Changed();
            }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [Description("Gets the numeric options of the axis.")]
        [Category("Behavior")]
        public NumericOptions NumericOptions { get { return numericOptions; } }

        [Description("Gets or sets the color of the axis.")]
        [Category("Appearance")]
        public Color Color {
            get { return color; }
            set {
                Changing();
                color = value;
                Changed();
            }
        }
        [Description("Gets or sets the interlaced color.")]
        [Category("Appearance")]
        public Color InterlacedColor {
            get { return interlacedColor; }
            set {
                Changing();
                interlacedColor = value;
                Changed();
            }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [Description("Gets the interlaced fill style settings.")]
        [Category("Appearance")]
        public RectangleFillStyle InterlacedFillStyle { get { return interlacedFillStyle; } }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Gets an object that represents the collection of axis strips")]
        [Editor("DevExpress.XtraCharts.Design.StripEditor,DevExpress.XtraCharts.v6.1", typeof(System.Drawing.Design.UITypeEditor))]
        [Category("Elements")]
        public StripCollection Strips { get { return strips; } }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [Description("Gets the collection of constant lines.")]
        [Category("Elements")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Editor("DevExpress.XtraCharts.Design.ConstantLineEditor,DevExpress.XtraCharts.v6.1", typeof(System.Drawing.Design.UITypeEditor))]
        public ConstantLineCollection ConstantLines { get { return constantLines; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("Elements")]
        [Editor("DevExpress.XtraCharts.Design.CustomAxisLabelEditor,DevExpress.XtraCharts.v6.1", typeof(System.Drawing.Design.UITypeEditor))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [Description("Gets the collection of custom labels.")]
        public CustomAxisLabelCollection CustomLabels { get { return customLabels; } }

        protected Axis(XYDiagram diagram)
            : base(diagram) {
            // The factory methods are virtual calls made from this base constructor, so the
            // overrides run before the derived constructor body and must work from the passed-in
            // axis alone. Every helper is created here once; Assign later copies into these same
            // instances rather than replacing them.
            range = CreateAxisRange();
            gridLines = CreateGridLines();
            tickmarks = CreateTickmarks();
            label = new AxisLabel(this);
            title = CreateAxisTitle();
            numericOptions = new NumericOptions(this);
            interlacedFillStyle = new RectangleFillStyle(this);
            strips = new StripCollection(this);
            constantLines = new ConstantLineCollection(this);
            customLabels = new CustomAxisLabelCollection(this);
        }

        object IHitTest.Object { get { return this; } }
        HitTestState IHitTest.State { get { return hitTestState; } }
        /// <summary>
        /// Hit testing is purely geometric: the caller supplies the axis bounds in prms, and the
        /// axis is hit when the point falls inside them.
        /// </summary>
        bool IHitTest.HitTest(Point pt, HitTestParams prms) {
            return prms.Bounds.Contains(pt);
        }

        /// <summary>
        /// The spacing is persisted only when it was set by hand and differs from 1; an
        /// automatically chosen value is never written.
        /// </summary>
        bool ShouldSerializeGridSpacing() { return !gridSpacingAuto && gridSpacing != 1; }
        bool ShouldSerializeGridSpacingAuto() { return !gridSpacingAuto; }
        bool ShouldSerializeThickness() { return thickness != 1; }
        bool ShouldSerializeVisible() { return !visible; }
        bool ShouldSerializeReverse() { return reverse; }
        bool ShouldSerializeIndent() { return indent != 6; }
        bool ShouldSerializeInterlaced() { return interlaced; }
        bool ShouldSerializeColor() { return color.IsEmpty == false; }
        bool ShouldSerializeInterlacedColor() { return interlacedColor.IsEmpty == false; }
        bool ShouldSerializePosition() { return position != AxisPosition.Min; }

        /// <summary>
        /// Returns true as soon as any own setting differs from its default, or the interlace fill,
        /// numeric options, title, label or range sub-object has something to save.
        /// </summary>
        protected internal virtual bool ShouldSerialize() {
            return ShouldSerializeGridSpacing() || ShouldSerializeGridSpacingAuto() ||
                ShouldSerializeThickness() || ShouldSerializeVisible() || ShouldSerializeReverse() ||
                ShouldSerializeIndent() || ShouldSerializeInterlaced() || ShouldSerializeColor() ||
                ShouldSerializeInterlacedColor() || ShouldSerializePosition() ||
                interlacedFillStyle.ShouldSerialize() || numericOptions.ShouldSerialize() || title.ShouldSerialize() ||
                label.ShouldSerialize() || range.ShouldSerialize();
        }
        /// <summary>
        /// Resolves Zero against the partner axis range. When zero lies at or below the start of
        /// that range the axis moves to Min, when at or above its end to Max, and otherwise it
        /// stays at Zero. For example, a partner range of 5 to 20 gives Min, -10 to -2 gives Max,
        /// and -5 to 5 keeps Zero. Min and Max are returned unchanged.
        /// </summary>
        internal AxisPosition GetPosition() {
            if (position == AxisPosition.Zero) {
                if (PerpendicularAxis.Range.Min >= 0)
                    return AxisPosition.Min;
                if (PerpendicularAxis.Range.Max <= 0)
                    return AxisPosition.Max;
            }
            return position;
        }
        /// <summary>
        /// Always builds a new view data object, discarding the previous pass's results before
        /// calculating against the given bounds.
        /// </summary>
        void CalcViewData(Graphics gr, Rectangle diagramBounds) {
            viewData = CreateViewData();
            viewData.Calculate(gr, diagramBounds);
        }
        void ExchangeHalves(ref int half1, ref int half2) {
            int tmp = half1;
            half1 = half2;
            half2 = tmp;
        }
        /// <summary>
        /// Flips a text side to the opposite one; values outside the four sides throw
        /// DefaultSwitchException.
        /// </summary>
        protected NearTextPosition Opposite(NearTextPosition position) {
            switch (position) {
                case NearTextPosition.Left:
                    return NearTextPosition.Right;
                case NearTextPosition.Right:
                    return NearTextPosition.Left;
                case NearTextPosition.Bottom:
                    return NearTextPosition.Top;
                case NearTextPosition.Top:
                    return NearTextPosition.Bottom;
                default:
                    throw new DefaultSwitchException();
            }
        }

        /// <summary>
        /// Only constant lines count as contained; strips, labels and other children are not
        /// checked here.
        /// </summary>
        protected internal virtual bool Contains(object obj) { return obj is ConstantLine && constantLines.Contains((ConstantLine)obj); }

        protected override void Dispose(bool disposing) {
            // The IsDisposed check and the nulling of the field stop a repeated Dispose from
            // disposing the fill style twice.
            if (disposing && !IsDisposed && interlacedFillStyle != null) {
                interlacedFillStyle.Dispose();
                interlacedFillStyle = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This form uses zero self and normal offsets, giving the exact point for the argument and
        /// value.
        /// </summary>
        internal Point GetScreenPoint(double axisArgument, double axisValue) {
            return GetScreenPoint(axisArgument, axisValue, 0, 0);
        }
        internal Brush CreateBrush() {
            return GraphicUtils.CreateBrush(hitTestState, ActualColor);
        }
        /// <summary>
        /// Follows GetPosition, so an axis set to Zero and resolved to Max puts its text on the
        /// Max side, where SignOfOffset1 moves it.
        /// </summary>
        internal NearTextPosition GetNearTextPosition() {
            // The side starts as Left for a vertical axis or Bottom for a horizontal one. It is
            // flipped once if the partner axis is reversed, and once more for Max. For example, a
            // vertical axis at Max against a reversed partner ends up back at Left.
            NearTextPosition res = Vertical ? (PerpendicularAxis.Reverse ? Opposite(NearTextPosition.Left) : NearTextPosition.Left) : (PerpendicularAxis.Reverse ? Opposite(NearTextPosition.Bottom) : NearTextPosition.Bottom);
            if (GetPosition() == AxisPosition.Max)
                res = Opposite(res);
            return res;
        }
        /// <summary>
        /// Recomputes the view data for these bounds as a side effect, so it must run before
        /// GridInfo, MinorValues or automatic spacing read that data in the same pass.
        /// </summary>
        internal int CalcSize(Graphics gr, Rectangle diagramBounds) {
            CalcViewData(gr, diagramBounds);
            return viewData.Size;
        }
        /// <summary>
        /// Does nothing when the spacing is manual. A NaN argument asks for a value computed from
        /// the current view data; if there is none yet, or that computation also yields NaN, the
        /// old spacing stays. The field is written directly, so no change events fire and the auto
        /// flag is untouched, unlike with the GridSpacing setter.
        /// </summary>
        internal void UpdateAutoGridSpacing(double gridSpacing) {
            if (gridSpacingAuto) {
                if (double.IsNaN(gridSpacing)) {
                    if(viewData != null)
                        gridSpacing = viewData.CalcAutoGridSpacing();
                }
                if (!double.IsNaN(gridSpacing))
                    this.gridSpacing = gridSpacing;
            }
        }
        /// <summary>
        /// Rebuilds the view data for the bounds and hands it to a fresh interlace view info, which
        /// computes and paints the bands.
        /// </summary>
        internal void DrawInterlacedAreas(Graphics gr, Rectangle diagramBounds) {
            CalcViewData(gr, diagramBounds);
            interlacedViewInfo = CreateInterlacedViewInfo();
            interlacedViewInfo.CalculateAndDraw(gr, viewData);
        }
        internal void DrawStrips(Graphics gr) {
            strips.DrawContent(gr);
        }
        /// <summary>
        /// Returns the constant lines whose ShowBehind setting is true; GetFrontConstantLines
        /// returns the rest.
        /// </summary>
        internal ConstantLine[] GetBehindConstantLines() {
            return constantLines.GetSubsetByShowBehindProperty(true);
        }
        internal ConstantLine[] GetFrontConstantLines() {
            return constantLines.GetSubsetByShowBehindProperty(false);
        }
        /// <summary>
        /// Creates a new view info on every call and draws through it; nothing from a previous draw
        /// is reused.
        /// </summary>
        internal void DrawContent(Graphics gr) {
            viewInfo = CreateViewInfo();
            viewInfo.CalculateAndDraw(gr);
        }
        /// <summary>
        /// Takes the outside tickmark length plus a 2-unit gap, signs it toward the axis's outer
        /// side, then pushes it further by the staggered offset. The +2 keeps the value nonzero, so
        /// Math.Sign on the next line still gives the direction. Example: with tickmark offset 5,
        /// position Min and stagger 3, the first step gives -1*(5+2) = -7 and the second gives
        /// -(7+3) = -10; at Max the result is 10.
        /// </summary>
        internal int GetAxisLabelOffset(int staggeredOffset) {
            int tickmarkOffset = tickmarks.CalcTotalOutsideOffset();
            int nonZeroTickmarkOffset = SignOfOffset1 * (Math.Abs(tickmarkOffset) + 2);
            return Math.Sign(nonZeroTickmarkOffset) * (Math.Abs(nonZeroTickmarkOffset) + staggeredOffset);
        }
        /// <summary>
        /// Places the title beyond the labels: the unstaggered label offset plus the label size
        /// plus another 2-unit gap, keeping the sign. With a label offset of -7 and a label size of
        /// 12, this gives -21.
        /// </summary>
        internal int GetAxisTitleOffset() {
            int labelOffset = GetAxisLabelOffset(0);
            return Math.Sign(labelOffset) * (Math.Abs(labelOffset) + label.Size + 2);
        }
        /// <summary>
        /// Vertical axes rotate their title by -90 degrees, or by 90 when the partner axis is
        /// reversed; horizontal axes keep it level.
        /// </summary>
        internal int GetAxisTitleActualAngle() {
            return Vertical ? (PerpendicularAxis.Reverse ? 90 : -90) : 0;
        }
        /// <summary>
        /// On a horizontal axis the constant line title is turned upright (90, or -90 when this
        /// axis is reversed); on a vertical axis it stays at 0.
        /// </summary>
        internal int GetConstantLineTitleActualAngle() {
            return Vertical ? 0 : (Reverse ? -90 : 90);
        }
        /// <summary>
        /// The default side is Top or Right. It switches to Bottom or Left when this axis is
        /// reversed, and flips once more when the title goes under the line.
        /// </summary>
        internal NearTextPosition GetConstantLineTitleNearTextPosition(bool placeUnderLine) {
            NearTextPosition res = Vertical ? (Reverse ? NearTextPosition.Bottom : NearTextPosition.Top) : (Reverse ? NearTextPosition.Left : NearTextPosition.Right);
            return placeUnderLine ? Opposite(res) : res;
        }
        /// <summary>
        /// Only visible axes not at Zero (as GetPosition resolves it) reserve room for labels at the
        /// diagram edge; a Zero axis moved to Min or Max has its labels there too.
        /// </summary>
        internal void CalculateDiagramBoundsCorrection(RectangleCorrection rectCorrection) {
            if (visible && GetPosition() != AxisPosition.Zero)
                label.CalculateDiagramBoundsCorrection(rectCorrection);
        }
        /// <summary>
        /// Splits the line thickness into half (rounded down) and halfAdd (the remainder), so 5
        /// becomes 2 and 3; placing the title under the line swaps them. Vertical non-reversed axes
        /// and horizontal reversed ones return half, and the other two cases return halfAdd.
        /// </summary>
        internal int GetConstantLineTitleSelfOffset(int constantLineThickness, bool placeUnderLine) {
            int half = constantLineThickness / 2;
            int halfAdd = constantLineThickness - half;
            if (placeUnderLine)
                ExchangeHalves(ref half, ref halfAdd);
            return Vertical ? (Reverse ? halfAdd : half) : (Reverse ? half : halfAdd);
        }
        /// <summary>
        /// Measures text across the axis: width for a vertical axis, height for a horizontal one.
        /// </summary>
        internal int GetTextSize(Rectangle bounds) {
            return Vertical ? bounds.Width : bounds.Height;
        }
        public override string ToString() {
            return "(Axis)";
        }
        /// <summary>
        /// Copies every setting and the content of every sub-object from another axis without
        /// raising change events. Sub-objects are assigned in place, so existing references to them
        /// stay valid. A non-Axis source stops after the base copy.
        /// </summary>
        public override void Assign(ChartElement obj) {
            base.Assign(obj);
            Axis axis = obj as Axis;
            if (axis == null)
                return;
            tickmarks.Assign(axis.tickmarks);
            gridSpacing = axis.gridSpacing;
            gridSpacingAuto = axis.gridSpacingAuto;
            gridLines.Assign(axis.gridLines);
            thickness = axis.thickness;
            visible = axis.visible;
            reverse = axis.reverse;
            range.Assign(axis.range);
            position = axis.position;
            label.Assign(axis.label);
            title.Assign(axis.title);
            indent = axis.indent;
            interlaced = axis.interlaced;
            numericOptions.Assign(axis.numericOptions);
            color = axis.color;
            interlacedColor = axis.interlacedColor;
            interlacedFillStyle.Assign(axis.interlacedFillStyle);
            strips.Assign(axis.strips);
            constantLines.Assign(axis.constantLines);
            customLabels.Assign(axis.customLabels);
        }
    }
}
