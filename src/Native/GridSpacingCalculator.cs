/*
 * Chooses a readable grid step for an axis. Candidates are 1, 2, 3 and 5 times a power of ten, and
 * a step is acceptable once it spans at least gridSpacingFactor screen units. DoubleComparer and
 * AxisGridText provide ordering of boxed doubles and of positioned grid texts through
 * MathUtils.CompareDoubles.
 */
namespace DevExpress.XtraCharts.Native {
    using System;
    using System.Diagnostics;
    using System.Collections;
    using System.Collections.Generic;

    public class GridSpacingCalculator {
        static readonly double[] multipliers = new double[] { 1, 2, 3, 5 };
        double axisRangeDelta;
        double screenDelta;
        double gridSpacingFactor;

        public GridSpacingCalculator(double axisRangeDelta, double screenDelta, double gridSpacingFactor) {
            Debug.Assert(axisRangeDelta > 0, "axisRangeDelta must be > 0");
            Debug.Assert(gridSpacingFactor > 0, "gridSpacingFactor must be > 0");
            this.axisRangeDelta = axisRangeDelta;
            this.screenDelta = screenDelta;
            this.gridSpacingFactor = gridSpacingFactor;
        }

        /// <summary>
        /// Used when one unit is already wide enough. It walks downward through 0.5, 0.3, 0.2, 0.1,
        /// 0.05 and so on, keeping the last step that still fits and returning it at the first that
        /// does not. With screen 1000, range 1 and factor 25, it fails at 0.02 and returns 0.03.
        /// </summary>
        double CalcMicroInterval() {
            double macro = 0.1;
            double micro = 1.0;
            while (true) {
                for (int i = multipliers.Length - 1; i >= 0; i--) {
                    double micro1 = multipliers[i] * macro;
                    double screenDeltaDiv1 = screenDelta / (axisRangeDelta / micro1);

                    if (screenDeltaDiv1 >= gridSpacingFactor)
                        micro = micro1;
                    else
                        return micro;
                }
                macro = macro / 10;
            }
        }
        /// <summary>
        /// Used when one unit is too narrow. It walks upward through 1, 2, 3, 5, 10, 20 and so on,
        /// and returns the first step that fits. Screen 300, range 100 and factor 20 give 3 screen
        /// units per 1, reaching 30 only at a step of 10.
        /// </summary>
        double CalcMacroInterval() {
            double macro = 1.0;
            while (true) {
                for (int i = 0; i < multipliers.Length; i++) {
                    double micro = multipliers[i] * macro;
                    double screenDeltaDiv = screenDelta / (axisRangeDelta / micro);

                    if (screenDeltaDiv >= gridSpacingFactor)
                        return micro;
                }
                macro = macro * 10;
            }
        }

        /// <summary>
        /// Returns NaN when there is no positive screen length. Otherwise it picks the search
        /// direction from how many screen units one axis unit covers.
        /// </summary>
        public double Calculate() {
            if (screenDelta > 0) {
                double screenDeltaDiv = screenDelta / axisRangeDelta;
                return (screenDeltaDiv < gridSpacingFactor) ?
                    CalcMacroInterval() : CalcMicroInterval();
            }
            return double.NaN;
        }
    }

    public class DoubleComparer : IComparer {
        #region IComparer Members
        int IComparer.Compare(object x, object y) {
            return MathUtils.CompareDoubles((double)x, (double)y);
        }
        #endregion
    }

    public struct AxisGridText : IComparable {
        double valueOfLocation;
        string text;

        public double ValueOfLocation { get { return valueOfLocation; } }
        public string Text { get { return text; } }

        public AxisGridText(double valueOfLocation, string text) {
            this.valueOfLocation = valueOfLocation;
            this.text = text;
        }

        #region IComparable Members
        /// <summary>
        /// Orders by location only and ignores Text; casting fails for anything other than an
        /// AxisGridText.
        /// </summary>
        public int CompareTo(object obj) {
            AxisGridText axisGridText = (AxisGridText)obj;
            return MathUtils.CompareDoubles(valueOfLocation, axisGridText.valueOfLocation);
        }
        #endregion
    }
}
