/*
 * Computes and holds the numeric range of a chart axis, either set by hand through Min and Max or
 * derived from the series being drawn. Update clears the derived bounds to NaN and widens them
 * over every series that has points. It then pads them through the subclass's CorrectRange, or
 * falls back to 0 to 1 when no series contributed, and copies them into Min and Max while Auto is
 * on. AxisXRange reads point arguments and AxisYRange reads point values, and each applies its own
 * padding. Drawing code maps values into the range with CalcFactor and tests them with
 * ValueWithinRange.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using DevExpress.XtraCharts.Localization;
using DevExpress.XtraCharts.Native;
using System.Diagnostics;

namespace DevExpress.XtraCharts
{
	[DesignerSerializer("DevExpress.XtraCharts.Design.ChartItemSerializer,DevExpress.XtraCharts.v6.1", "System.ComponentModel.Design.Serialization.CodeDomSerializer")]
	public abstract class AxisRange : ChartElement {
		protected abstract double GetMinRange(Series series);
		protected abstract double GetMaxRange(Series series);
		protected abstract void CorrectRange();

		/// <summary>
		/// Bounds derived from series; they are NaN between Reset and the first contributing
		/// series, which lets UpdateMin and UpdateMax take the first value as it is.
		/// </summary>
		double autoMin;
		double autoMax;

		/// <summary>
		/// When Auto is on, scaling uses the derived bounds rather than the stored Min and Max.
		/// </summary>
		double ActualMin { get { return auto ? autoMin : min; } }
		double ActualMax { get { return auto ? autoMax : max; } }

		protected Axis Axis { get { return (Axis)Owner; } }
		protected double AutoMin { get { return autoMin; } set { autoMin = value; } }
		protected double AutoMax { get { return autoMax; } set { autoMax = value; } }
		internal double Delta { get { return ActualMax - ActualMin; } }

        double min = 0;
        double max = 1;
        bool auto = true;

		protected AxisRange(Axis axis) : base(axis) { }

		#region Properties: Min, Max, Auto
		[RefreshProperties(RefreshProperties.All)]
		[Description("Gets or sets the minimum value of an Axis.")]
		public double Min {
			get { return this.min; }
			set {
				if(value == min)
					return;
                // While loading, the value is stored without the ordering check and without
                // turning Auto off, so Min and Max can arrive in either order.
                if (Loading)                    
                    min = value;
                else {
                    // Min must stay strictly below Max; with Max at 1, setting Min to 1 throws.
                    if (value >= max)
						throw new ArgumentException(string.Format(ChartLocalizer.GetString(ChartStringId.MsgIncorrectMinValueOfAxisRange), max));
                        
                    Changing();
                    min = value;
					// A hand-set bound switches the axis to fixed scaling.
					auto = false;                    
                    Axis.UpdateAutoGridSpacing(double.NaN);
                }
                Changed();
			}
		}
		[RefreshProperties(RefreshProperties.All)]
		[Description("Gets or sets the maximum value of an Axis.")]
		public double Max {
			get { return this.max; }
			set {
				if(value == max)
					return;
                if (Loading)
                    max = value;
                else {
                    if (value <= min)
						throw new ArgumentException(string.Format(ChartLocalizer.GetString(ChartStringId.MsgIncorrectMaxValueOfAxisRange), min));

                    Changing();
                    max = value;
					auto = false;
                    Axis.UpdateAutoGridSpacing(double.NaN);
                }
                Changed();
			}
		}
		[DefaultValue(true)]
		[Description("Gets or sets a value that specifies whether the minimum and maximum axis values are calculated automatically based upon the series being drawn.")]
		[RefreshProperties(RefreshProperties.All)]
		public bool Auto {
			get { return this.auto; }
			set {
				if(value == auto)
					return;
                Changing();
				auto = value;
                // Turning Auto on copies the derived bounds into Min and Max; turning it off keeps
                // whatever values they currently hold.
                if (!Loading) {
					SynchronizeValues();
                    Axis.UpdateAutoGridSpacing(double.NaN);
                }
                Changed();
			}
		}
        #endregion
        #region ShouldSerialize
        /// <summary>
        /// Each bound is written only when scaling is manual and the bound differs from its default
        /// of 0 or 1.
        /// </summary>
        bool ShouldSerializeMin() { return !auto && min != 0; }
        bool ShouldSerializeMax() { return !auto && max != 1; }
		bool ShouldSerializeAuto() { return !auto; }
        protected internal virtual bool ShouldSerialize() {
            return ShouldSerializeMin() || ShouldSerializeMax() || ShouldSerializeAuto();
        }
        #endregion
        #region Update-related methods
        void Reset() {
            autoMin = double.NaN;
            autoMax = double.NaN;
        }
		void Correct() {
			// Both bounds stay NaN when no series had points, and the range then falls back to 0
			// to 1 without padding.
			if(double.IsNaN(autoMin) || double.IsNaN(autoMax)) {
				autoMin = 0;
				autoMax = 1;
			} else CorrectRange();
		}
		void SynchronizeValues() {
			if(auto) {
				min = autoMin;
				max = autoMax;
			}
		}

		void UpdateRange(Series series) {
			double minRange = GetMinRange(series);
			double maxRange = GetMaxRange(series);
			Debug.Assert(minRange <= maxRange, "minRange must be <= than maxRange");
			UpdateMin(minRange);
			UpdateMax(maxRange);
		}
		protected void UpdateMin(double newMin) { autoMin = double.IsNaN(autoMin) ? newMin : Math.Min(autoMin, newMin); }
		protected void UpdateMax(double newMax) { autoMax = double.IsNaN(autoMax) ? newMax : Math.Max(autoMax, newMax); }

		internal void Update(Series[] seriesArr) {
			Reset();

            // Series with no actual points are skipped so they do not pull the range.
            for (int i = 0; i < seriesArr.Length; i++)
                if(seriesArr[i].ActualPoints.Count != 0)
                    UpdateRange(seriesArr[i]);
			Correct();
			SynchronizeValues();			
		}
		#endregion

		internal double CalcFactor(double val) {
			// Maps a value to its fraction of the range; with a range of 10 to 30, the value 15
			// gives (15 - 10) / 20 = 0.25.
			return (val - ActualMin) / (ActualMax - ActualMin);
		}
        internal bool ValueWithinRange(double val) {
            return ValueMoreThanOrEqualToMin(val) && ValueLessThanOrEqualToMax(val);
        }
        /// <summary>
        /// Compares against the stored min through MathUtils.CompareDoubles rather than a raw
        /// operator.
        /// </summary>
        internal bool ValueMoreThanOrEqualToMin(double val) {
            return MathUtils.CompareDoubles(val, min) >= 0;
        }
        internal bool ValueLessThanOrEqualToMax(double val) {
            return MathUtils.CompareDoubles(val, max) <= 0;
        }

		#region Assign
		public override void Assign(ChartElement obj) {
			base.Assign(obj);
			AxisRange srcObj = obj as AxisRange;
			if(srcObj == null)
				return;
			// Fields are copied directly, bypassing the property setters, so no validation, change
			// notification or grid update happens.
			min = srcObj.min;
			max = srcObj.max;
			autoMin = srcObj.autoMin;
			autoMax = srcObj.autoMax;
			auto = srcObj.auto;
		}
		#endregion
	}

	public sealed class AxisXRange : AxisRange
    {
		internal AxisXRange(AxisX axis) : base(axis) { }
		protected override double GetMinRange(Series series) { return series.PointScale.MinArgument; }
		protected override double GetMaxRange(Series series) { return series.PointScale.MaxArgument; }
		/// <summary>
		/// Qualitative axes get half a category on each side; otherwise the padding is a fifteenth
		/// of the span, at least 0.5. So 0 to 30 pads by 2 and becomes -2 to 32, while 0 to 3 pads
		/// by 0.2, raised to 0.5, giving -0.5 to 3.5.
		/// </summary>
		protected override void CorrectRange() {
			if(Axis.ScaleType == ScaleType.Qualitative) {
				AutoMin -= 0.5;
				AutoMax += 0.5;
			} else {
				double increment = (AutoMax - AutoMin) / 15;			
				if(increment < 0.5)
					increment = 0.5;
				AutoMin -= increment;
				AutoMax += increment;
			}
		}

        /// <summary>
        /// Returns an instance with no owning axis.
        /// </summary>
        protected override ChartElement CreateObjectForClone() {
            return new AxisXRange(null);
        }
    }
	public sealed class AxisYRange : AxisRange {
		internal AxisYRange(AxisY axis) : base(axis) { }
		protected override double GetMinRange(Series series) { return series.MinValue; }
		protected override double GetMaxRange(Series series) { return series.MaxValue; }
		/// <summary>
		/// Padding is a tenth of delta, and the minimum becomes 0 unless it is negative while the
		/// maximum becomes 0 unless it is positive. So 20 to 50 becomes 0 to 55, -80 to -10 becomes
		/// -88 to 0, and -10 to 30 (delta 40) becomes -14 to 34.
		/// </summary>
		protected override void CorrectRange() {
			double delta;
			if(AutoMax > 0 && AutoMin > 0)
				delta = AutoMax;
			else if(AutoMax < 0 && AutoMin < 0)
				delta = -AutoMin;
			else {
				// All-zero data gets a fixed 0 to 1 range instead of the zero-width range that
				// padding would leave.
				if(AutoMax == 0 && AutoMin == 0) {
					AutoMax = 1;
					AutoMin = 0;
					return;
				} else
					delta = AutoMax - AutoMin;
			}

			double increment = delta / 10;
			AutoMin = AutoMin < 0 ? AutoMin - increment : 0;
			AutoMax = AutoMax > 0 ? AutoMax + increment : 0;
		}

        protected override ChartElement CreateObjectForClone() {
            return new AxisYRange(null);
        }
    }
}
