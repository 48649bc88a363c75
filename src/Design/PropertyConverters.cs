/*
 * Type converters for the chart designer's property grid. Most of them share one pattern: a
 * private CanHideProperty method finds the edited object in context.Instance, either directly or
 * through FakeComponent.Object, and checks whether the property currently has no effect. If it has
 * none, ConvertTo shows a placeholder such as "(None)" or "(Auto)", and CanConvertFrom refuses
 * strings so the value cannot be typed in. The other converters narrow or build drop-down lists:
 * they remove duplicate enum values, filter data adapters, limit filter conditions, name sorting
 * keys after the series view's values, and list palette and appearance names from repositories.
 */
using System;
using System.Collections;
using System.ComponentModel;
using DevExpress.XtraCharts.Native;
using DevExpress.XtraCharts.Localization;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using DevExpress.Data.Native;

namespace DevExpress.XtraCharts.Design {
	/// <summary>
	/// Shared by both grid spacing converters, whose properties do not apply on a qualitative X
	/// axis.
	/// </summary>
	public class AxisXPropertyConverterUtils {
		/// <summary>
		/// ScaleType is read by name through ChartDesignHelper, not from a typed member.
		/// </summary>
		private static ScaleType GetScaleTypeX(Axis axis) {
			return (ScaleType)ChartDesignHelper.GetProperty(axis, "ScaleType");
		}
		/// <summary>
		/// True only for an AxisX, found directly or wrapped in a FakeComponent, whose scale type
		/// is Qualitative. A null context, any other instance and any other kind of axis give
		/// false, so the property is shown normally.
		/// </summary>
		public static bool CanHideProperty(ITypeDescriptorContext context) {
			if (context == null)
				return false;
			Axis axis;
			if (context.Instance is Axis)
				axis = (Axis)context.Instance;
			else if (context.Instance is FakeComponent)
				axis = (Axis)((FakeComponent)context.Instance).Object;
			else
				axis = null;
			return axis != null && axis is AxisX ? GetScaleTypeX(axis) == ScaleType.Qualitative : false;
		}
	}

	/// <summary>
	/// Double converter for grid spacing; it shows "(Default)" and rejects typed text while the X
	/// axis is qualitative.
	/// </summary>
	public  class GridSpacingConverter : DoubleConverter {
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
			// Only string input is refused while the property is hidden; other source types still
			// go to the base DoubleConverter.
			return !(sourceType == typeof(string) && AxisXPropertyConverterUtils.CanHideProperty(context)) &&
				base.CanConvertFrom(context, sourceType);
		}
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) {
			return destinationType == typeof(string) && AxisXPropertyConverterUtils.CanHideProperty(context) ?
				"(Default)" :
				base.ConvertTo(context, culture, value, destinationType);
		}
	}

	/// <summary>
	/// Boolean converter for the automatic grid spacing flag, using the same qualitative-axis test.
	/// </summary>
	public class GridSpacingAutoConverter : BooleanConverter {
		/// <summary>
		/// Reporting no standard values removes the True/False drop-down while the property does
		/// not apply.
		/// </summary>
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context) {
			return !AxisXPropertyConverterUtils.CanHideProperty(context) && base.GetStandardValuesSupported(context);
		}
		/// <summary>
		/// CanConvertFrom is not overridden here, so typed text is still accepted; only the
		/// displayed text changes to "(Default)".
		/// </summary>
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) {
			return destinationType == typeof(string) && AxisXPropertyConverterUtils.CanHideProperty(context) ?
				"(Default)" :
				base.ConvertTo(context, culture, value, destinationType);
		}
	}

	/// <summary>
	/// Precision has no effect under the General numeric format, so "(Auto)" is shown then.
	/// </summary>
	public class NumericPrecisionConverter : Int32Converter {
		private static bool CanHideProperty(ITypeDescriptorContext context) {
			if (context == null)
				return false;
			NumericOptions numericOptions;
			if (context.Instance is NumericOptions)
				numericOptions = (NumericOptions)context.Instance;
			else if (context.Instance is FakeComponent)
				numericOptions = (NumericOptions)((FakeComponent)context.Instance).Object;
			else
				numericOptions = null;
			return numericOptions != null && numericOptions.Format == NumericFormat.General;
		}
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
			return !(sourceType == typeof(string) && CanHideProperty(context)) &&
				base.CanConvertFrom(context, sourceType);
		}
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) {
			return destinationType == typeof(string) && CanHideProperty(context) ? "(Auto)" : base.ConvertTo(context, culture, value, destinationType);
		}
	}

	/// <summary>
	/// Star point count matters only for star markers; any other marker kind shows "(None)".
	/// </summary>
	public class StarPointCountConverter : Int32Converter {
		private static bool CanHideProperty(ITypeDescriptorContext context) {
			if (context == null)
				return false;
			SimpleMarker simpleMarker;
			if (context.Instance is SimpleMarker)
				simpleMarker = (SimpleMarker)context.Instance;
			else if (context.Instance is FakeComponent)
				simpleMarker = (SimpleMarker)((FakeComponent)context.Instance).Object;
			else
				simpleMarker = null;
			return simpleMarker != null && simpleMarker.Kind != MarkerKind.Star;
		}
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
			return !(sourceType == typeof(string) && CanHideProperty(context)) &&
				base.CanConvertFrom(context, sourceType);
		}
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) {
			return destinationType == typeof(string) && CanHideProperty(context) ? "(None)" : base.ConvertTo(context, culture, value, destinationType);
		}
	}

	/// <summary>
	/// The column indent is used only when pie labels are in the TwoColumns position; any other
	/// position shows "(None)".
	/// </summary>
	public class LabelColumnIndentConverter : Int32Converter {
		private static bool CanHideProperty(ITypeDescriptorContext context) {
			if (context == null)
				return false;
			PieSeriesLabel label;
			if (context.Instance is PieSeriesLabel)
				label = (PieSeriesLabel)context.Instance;
			else if (context.Instance is FakeComponent)
				label = (PieSeriesLabel)((FakeComponent)context.Instance).Object;
			else
				label = null;
			return label != null && label.Position != PieSeriesLabelPosition.TwoColumns;
		}
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
			return !(sourceType == typeof(string) && CanHideProperty(context)) &&
				base.CanConvertFrom(context, sourceType);
		}
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) {
			return destinationType == typeof(string) && CanHideProperty(context) ? "(None)" : base.ConvertTo(context, culture, value, destinationType);
		}
	}

	/// <summary>
	/// Percent precision applies only when values are shown as percent; otherwise "(Auto)" is
	/// shown.
	/// </summary>
	public class LabelPercentPrecisionConverter : Int32Converter {
		private static bool CanHideProperty(ITypeDescriptorContext context) {
			if (context == null)
				return false;
			PercentOptions percentOptions;
			if (context.Instance is PercentOptions)
				percentOptions = (PercentOptions)context.Instance;
			else if (context.Instance is FakeComponent)
				percentOptions = (PercentOptions)((FakeComponent)context.Instance).Object;
			else
				percentOptions = null;
			return percentOptions != null && !percentOptions.ValueAsPercent;
		}
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
			return !(sourceType == typeof(string) && CanHideProperty(context)) &&
				base.CanConvertFrom(context, sourceType);
		}
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) {
			return destinationType == typeof(string) && CanHideProperty(context) ? "(Auto)" : base.ConvertTo(context, culture, value, destinationType);
		}
	}

	/// <summary>
	/// Legend text shows "(None)" while the series view reports ActualColorEach.
	/// </summary>
	public class SeriesLegendTextConverter : StringConverter {
		private static bool CanHideProperty(ITypeDescriptorContext context) {
			if (context == null)
				return false;
			Series series;
			if (context.Instance is Series)
				series = (Series)context.Instance;
			else if (context.Instance is FakeComponent)
				series = (Series)((FakeComponent)context.Instance).Object;
			else
				series = null;
			// series.View is read without a check, so a series found here must have a view.
			return series != null && series.View.ActualColorEach;
		}
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
			return !(sourceType == typeof(string) && CanHideProperty(context)) &&
				base.CanConvertFrom(context, sourceType);
		}
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) {
			return destinationType == typeof(string) && CanHideProperty(context) ? "(None)" : base.ConvertTo(context, culture, value, destinationType);
		}
	}

	/// <summary>
	/// Lists hatch styles without repeats. HatchStyle has members that share a numeric value, and
	/// boxed enum values with the same number compare equal, so IndexOf drops the later aliases and
	/// keeps the first occurrence's order.
	/// </summary>
	public class HatchStyleTypeConverter : EnumConverter {
		public HatchStyleTypeConverter() : base(typeof(HatchStyle)) {
		}
		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
			TypeConverter.StandardValuesCollection standardValues = base.GetStandardValues(context);
			ArrayList standardValuesList = new ArrayList();
			foreach (object standardValue in standardValues)
				if (standardValuesList.IndexOf(standardValue) == -1)
					standardValuesList.Add(standardValue);
			return new TypeConverter.StandardValuesCollection(standardValuesList);
		}
	}

	/// <summary>
	/// Offers the base reference list filtered to objects usable as data adapters, with a null
	/// entry added.
	/// </summary>
	public class DataAdapterTypeConverter : ReferenceConverter {
		public DataAdapterTypeConverter()
			: base(typeof(object)) {
		}
		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
			var values = base.GetStandardValues(context);
			var checkedValues = new ArrayList();
			// BindingHelper decides whether each value can serve as an IDataAdapter; null values
			// and values it cannot convert are skipped.
			foreach (object value in values)
				if ((value != null) && (BindingHelper.ConvertToIDataAdapter(value) != null))
					checkedValues.Add(value);
			// Null is appended last so the reference can be cleared from the list.
			checkedValues.Add(null);
			return new TypeConverter.StandardValuesCollection(checkedValues);
		}
	}

	/// <summary>
	/// Narrows the filter condition list according to the filter's data type.
	/// </summary>
	public class DataFilterConditionTypeConverter : EnumConverter {
		public DataFilterConditionTypeConverter()
			: base(typeof(DataFilterCondition)) {
		}
		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
			TypeConverter.StandardValuesCollection standardValues = base.GetStandardValues(context);
			// context must be non-null and its instance must be a DataFilter; the cast is not
			// guarded.
			DataFilter dataFilter = (DataFilter)context.Instance;
			// Ordering conditions need values that can be compared, so a type that does not
			// implement IComparable gets only Equal and NotEqual. Otherwise the full enum list is
			// returned.
			if (!typeof(IComparable).IsAssignableFrom(dataFilter.DataType))
				return new TypeConverter.StandardValuesCollection(new DataFilterCondition[] { 
					DataFilterCondition.Equal, 
					DataFilterCondition.NotEqual
				});
			return standardValues;
		}
	}

	/// <summary>
	/// Shows sorting keys as captions: key 0 is the argument and key i is the view's i-th value.
	/// </summary>
	public class SortingKeyConverter : TypeConverter {
		/// <summary>
		/// The names are built from the series at hand on every call: one converter instance serves
		/// the property of every series, whose views differ. Without a series the last names stay.
		/// </summary>
		private string[] names = null;
		/// <summary>
		/// Example: a view with PointDimension 2 gives three names, the localized argument caption
		/// at index 0 and GetValueCaption(0) and GetValueCaption(1) at indexes 1 and 2. The caption
		/// method is called by name through ChartDesignHelper.
		/// </summary>
		private void InitializeNames(ITypeDescriptorContext context) {
			SeriesBase seriesBase = null;
			if (context != null) {
				// The series may be the instance itself or wrapped in a FakeComponent.
				seriesBase = context.Instance as SeriesBase;
				if (seriesBase == null && context.Instance is FakeComponent)
					seriesBase = ((FakeComponent)context.Instance).Object as SeriesBase;
			}
			if (seriesBase != null && seriesBase.View != null) {
				names = new string[seriesBase.View.PointDimension + 1];
				names[0] = ChartLocalizer.GetString(ChartStringId.ArgumentMember);
				for (int i = 1; i <= seriesBase.View.PointDimension; i++)
					names[i] = (string)ChartDesignHelper.InvokeMethod(seriesBase.View, "GetValueCaption", new object[] { i - 1 });
			}
		}
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context) {
			return true;
		}
		/// <summary>
		/// Exclusive, so only the listed keys can be picked.
		/// </summary>
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) {
			return true;
		}
		/// <summary>
		/// Returns keys 0 through names.Length - 1 as SortingKey values, which ConvertTo then shows
		/// as captions.
		/// </summary>
		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
			InitializeNames(context);
			ArrayList list = new ArrayList();
			// names stays null when no series with a view is found; the list is empty then.
			for (int i = 0; names != null && i < names.Length; i++)
				list.Add((SortingKey)i);
			return new TypeConverter.StandardValuesCollection(list);
		}
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) {
			if ((value is SortingKey) && (destinationType == typeof(string))) {
				InitializeNames(context);
				// The key is used as an array index, so it must lie between 0 and PointDimension.
				// Without names the key's own name is shown.
				if (names != null)
					return names[(int)value];
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
			// Any string is accepted here, but ConvertFrom resolves only exact, case-sensitive
			// caption matches.
			return (sourceType == typeof(string)) || base.CanConvertFrom(context, sourceType);
		}
		/// <summary>
		/// Rebuilds the names, then returns the index of the matching caption as a key. A string
		/// with no match, or any non-string value, is passed to the base converter.
		/// </summary>
		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value) {
			string stringValue = value as string;
			if (stringValue is string) {
				InitializeNames(context);
				for (int i = 0; names != null && i < names.Length; i++)
					if (names[i] == stringValue)
						return (SortingKey)i;
			}
			return base.ConvertFrom(context, culture, value);
		}
	}

	/// <summary>
	/// Lists palette names from the chart container's repository, with an empty entry first.
	/// </summary>
	public class PaletteTypeConverter : TypeConverter {
		/// <summary>
		/// Example: a repository with three palette names yields four values, the empty string at
		/// index 0 and the names copied to indexes 1 to 3.
		/// </summary>
		string[] GetStandardValues(PaletteRepository paletteRepository) {
			string[] standardValues = paletteRepository.PaletteNames;
			string[] values = new string[standardValues.Length + 1];
			values[0] = string.Empty;
			standardValues.CopyTo(values, 1);
			return values;
		}
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context) {
			return true;
		}
		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
			// context.Instance is tried as an IChartContainer; when no repository is found, the
			// base converter's standard values are used.
			PaletteRepository repository = ChartDesignHelper.GetPaletteRepository(context.Instance as IChartContainer);
			if (repository != null) {
				return new TypeConverter.StandardValuesCollection(GetStandardValues(repository));
			}
			return base.GetStandardValues(context);
		}
	}

	/// <summary>
	/// Lists appearance names from the chart container's repository; unlike the palette list, it
	/// adds no empty entry.
	/// </summary>
	public class AppearanceTypeConverter : TypeConverter {
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context) {
			return true;
		}
		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
			AppearanceRepository repository = ChartDesignHelper.GetAppearanceRepository(context.Instance as IChartContainer);
			if (repository != null) {
				return new TypeConverter.StandardValuesCollection(repository.Names);
			}
			return base.GetStandardValues(context);
		}
	}

	/// <summary>
	/// A strip limit value shows "(None)" and rejects typed text while the limit is disabled.
	/// </summary>
	public class StripLimitValueConverter : DoubleConverter {
		private static bool CanHideProperty(ITypeDescriptorContext context) {
			if (context == null)
				return false;
			StripLimit stripLimit;
			if (context.Instance is StripLimit)
				stripLimit = (StripLimit)context.Instance;
			else if (context.Instance is FakeComponent)
				stripLimit = (StripLimit)((FakeComponent)context.Instance).Object;
			else
				stripLimit = null;
			return stripLimit != null && !stripLimit.Enabled;
		}
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
			return !(sourceType == typeof(string) && CanHideProperty(context)) &&
				base.CanConvertFrom(context, sourceType);
		}
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) {
			return destinationType == typeof(string) && CanHideProperty(context) ? "(None)" : base.ConvertTo(context, culture, value, destinationType);
		}
	}

	/// <summary>
	/// The axis indent shows "(None)" while the axis is placed at the Zero position.
	/// </summary>
	public class AxisIndentTypeConverter : Int32Converter {
		private static bool CanHideProperty(ITypeDescriptorContext context) {
			if (context == null)
				return false;
			Axis axis;
			if (context.Instance is Axis)
				axis = (Axis)context.Instance;
			else if (context.Instance is FakeComponent)
				axis = (Axis)((FakeComponent)context.Instance).Object;
			else
				axis = null;
			return axis != null && axis.Position == AxisPosition.Zero;
		}
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
			return !(sourceType == typeof(string) && CanHideProperty(context)) &&
				base.CanConvertFrom(context, sourceType);
		}
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) {
			return destinationType == typeof(string) && CanHideProperty(context) ? "(None)" : base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
