/*
 * Design-time helpers that use reflection to reach non-public instance members of chart objects.
 * On top of those lookups they provide shortcuts: finding the Chart that owns an element, reading
 * its data source and palette repository, and firing Changing/Changed notifications. Most lookups
 * throw MemberAccessException carrying the member name when nothing matches; GetPaletteRepository
 * and GetAppearanceRepository return null instead. Owner-based methods climb the non-public Owner
 * property until they reach a Chart.
 */
using System;
using System.Reflection;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Native;
using DevExpress.Data.Native;

namespace DevExpress.XtraCharts.Design {
	public class ChartDesignHelper {
		public static object GetProperty(object obj, string name) {
			return GetProperty(obj, name, obj.GetType());
		}
		public static object GetProperty(object obj, string name, Type type) {
			// The property is looked up on the given type rather than on the object's runtime
			// type, so a caller can reach a property declared on a base class, as GetOwnedChart
			// does with ChartElement.
			PropertyInfo propInfo = type.GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic);
			if (propInfo == null) throw new MemberAccessException(name);
			return propInfo.GetValue(obj, (object[])null);
		}
		public static object GetDeclaredProperty(object obj, string name) {
			// DeclaredOnly ignores inherited properties and accepts only one declared on the
			// runtime type itself.
			PropertyInfo propInfo = obj.GetType().GetProperty(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.NonPublic);
			if (propInfo == null) throw new MemberAccessException(name);
			return propInfo.GetValue(obj, (object[])null);
		}
		public static void SetProperty(object obj, string name, object value) {
			PropertyInfo propInfo = obj.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic);
			if (propInfo == null) throw new MemberAccessException(name);
			propInfo.SetValue(obj, value, (object[])null);
		}
		public static object GetField(object obj, string name) {
			FieldInfo fieldInfo = obj.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
			if (fieldInfo == null) throw new MemberAccessException(name);
			return fieldInfo.GetValue(obj);
		}
		public static object InvokeMethod(object obj, string name, object[] parameters) {
			MethodInfo method = null;
			try {
				// GetMethod throws AmbiguousMatchException when several non-public overloads share
				// the name. The catch then chooses an overload by argument count and argument
				// types.
				method = obj.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.InvokeMethod);
			} catch (AmbiguousMatchException) {
				// A null parameters array counts as zero arguments, which selects a parameterless
				// overload.
				int paramCount = parameters == null ? 0 : parameters.GetLength(0);
				foreach (MethodInfo mi in obj.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.InvokeMethod)) {
					if (mi.Name == name) {
						ParameterInfo[] pi = mi.GetParameters();
						if (pi.Length == paramCount) {
							bool typeCheckSucceeded = true;
							for (int i = 0; i < pi.Length; i++) {
								// A null argument fits any parameter type. With null arguments,
								// the first overload in GetMethods order that has the right count
								// is chosen.
								if (parameters[i] != null) {
									Type parameterType = pi[i].ParameterType;
									Type argumentType = parameters[i].GetType();
									// An argument fits when its runtime type is assignable to the
									// parameter type, for example a derived element passed to a
									// ChartElement parameter.
									if (argumentType != parameterType && !parameterType.IsAssignableFrom(argumentType)) {
										typeCheckSucceeded = false;
										break;
									}
								}
							}
							if (typeCheckSucceeded) {
								method = mi;
								break;
							}
						}
					}
				}
			}
			// This is also reached when the ambiguity branch found no overload matching both count
			// and types.
			if (method == null) throw new MemberAccessException(name);
			return method.Invoke(obj, parameters);
		}
		public static object InvokeStaticMethod(Type type, string name, object[] parameters) {
			MethodInfo method = type.GetMethod(name, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.InvokeMethod);
			if (method == null) throw new MemberAccessException(name);
			return method.Invoke(null, parameters);
		}
		public static ChartElement GetOwner(object obj) {
			return (ChartElement)GetProperty(obj, "Owner");
		}
		public static XtraCharts.Native.Chart GetChart(object obj) {
			if (obj is XtraCharts.Native.IChartContainer)
				return ((XtraCharts.Native.IChartContainer)obj).Chart;
			else if (obj is Series) {
				// For a Series, the Owner declared on the runtime type itself is read and cast to
				// Chart, so a non-Chart owner throws InvalidCastException.
				PropertyInfo propInfo = obj.GetType().GetProperty("Owner", BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.NonPublic);
				if (propInfo == null) throw new MemberAccessException("Owner");
				return (XtraCharts.Native.Chart)propInfo.GetValue(obj, (object[])null);
			}
			else
				return (XtraCharts.Native.Chart)GetProperty(obj, "Owner");
		}
		public static object GetDataSource(XtraCharts.Native.Chart chart) {
			return GetProperty(chart, "DataSource");
		}
		public static void SelectObject(XtraCharts.Native.Chart chart, object obj) {
			chart.SelectHitElement((IHitTest)obj);
		}
		public static PaletteRepository GetPaletteRepository(IChartContainer chartControl) {
			if (chartControl != null) {
				XtraCharts.Native.Chart chart = GetChart(chartControl);
				if (chart != null) {
					// If the field is absent, null is returned rather than thrown, unlike
					// GetField.
					FieldInfo fieldInfo = chart.GetType().GetField("paletteRepository", BindingFlags.Instance | BindingFlags.NonPublic);
					if (fieldInfo != null)
						return (PaletteRepository)fieldInfo.GetValue(chart);
				}
			}
			return null;
		}
		public static AppearanceRepository GetAppearanceRepository(IChartContainer chartControl) {
			if (chartControl != null) {
				XtraCharts.Native.Chart chart = GetChart(chartControl);
				if (chart != null)
					return chart.AppearanceRepository;
			}
			return null;
		}
		public static bool IsPalettePredefined(Palette palette) {
			if (palette == null)
				throw new ArgumentNullException("palette");
			// Reads the non-public predefined field; GetField throws if it is missing.
			return (bool)GetField(palette, "predefined");
		}
		public static void InvokeChanging(object obj) {
			// Passing null parameters makes an ambiguous name resolve to its parameterless
			// overload.
			InvokeMethod(obj, "Changing", null);
		}
		public static void InvokeChanged(object obj) {
			InvokeMethod(obj, "Changed", null);
		}
		public static XtraCharts.Native.Chart GetOwnedChart(ChartElement obj) {
			// The Owner chain is climbed through ChartElement's property. For example, element ->
			// series -> chart returns the chart, while an element whose chain ends in null returns
			// null.
			while (obj != null && !(obj is XtraCharts.Native.Chart)) {
				obj = (ChartElement)GetProperty(obj, "Owner", typeof(ChartElement));
			}
			return obj as XtraCharts.Native.Chart;
		}
		public static XtraCharts.Native.Chart GetOwnedChart(ChartCollectionBase collection) {
			return GetOwnedChart((ChartElement)GetProperty(collection, "Owner"));
		}
		public static void PopulateDataSource(XtraCharts.Native.Chart chart) {
			// The adapter's connection string is patched before the fill, and the helper is
			// disposed only after FillDataSource finishes.
			using (VS2005ConnectionStringHelper helper = new VS2005ConnectionStringHelper()) {
				helper.PatchConnectionString(chart.DataAdapter);
				chart.FillDataSource();
			}
		}
	}
}
