using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Reflection;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Design;
using DevExpress.XtraCharts.Native;
using Microsoft.CSharp;
using Xunit;
using Xunit.Abstractions;
using static Charts.Tests.ChartTestUtils;

namespace Charts.Tests {
	// What the property grid hands a converter: the object (or its FakeComponent) and the host's container.
	class GridContext : ITypeDescriptorContext {
		public GridContext(object instance, IContainer container = null) { Instance = instance; Container = container; }
		public object Instance { get; }
		public IContainer Container { get; }
		public PropertyDescriptor PropertyDescriptor { get { return null; } }
		public object GetService(Type serviceType) { return null; }
		public bool OnComponentChanging() { return true; }
		public void OnComponentChanged() { }
	}

	// A caller's own kind of constant line.
	public class MarkedLine : ConstantLine { }

	// The host's type resolution: the code names types without their assembly.
	class TypeResolution : ITypeResolutionService {
		public Type GetType(string name) { return ReflectionHelper.GetTypeByTypeName(name); }
		public Type GetType(string name, bool throwOnError) { return GetType(name); }
		public Type GetType(string name, bool throwOnError, bool ignoreCase) { return GetType(name); }
		public Assembly GetAssembly(AssemblyName name) { return null; }
		public Assembly GetAssembly(AssemblyName name, bool throwOnError) { return null; }
		public string GetPathOfAssembly(AssemblyName name) { return null; }
		public void ReferenceAssembly(AssemblyName name) { }
	}

	public class DesignTimeTests {
		readonly ITestOutputHelper output;
		public DesignTimeTests(ITestOutputHelper output) { this.output = output; }

		// A host's serialization manager: the host's container holds the named instances, and Mono's designer
		// loader registers its CodeDom provider (primitives, enums) on it.
		static DesignerSerializationManager CreateManager() {
			ServiceContainer services = new ServiceContainer();
			services.AddService(typeof(ITypeResolutionService), new TypeResolution());
			DesignerSerializationManager manager = new DesignerSerializationManager(services) { Container = new Container() };
			Type provider = typeof(CodeDomSerializer).Assembly.GetType("System.ComponentModel.Design.Serialization.CodeDomSerializationProvider");
			((IDesignerSerializationManager)manager).AddSerializationProvider((IDesignerSerializationProvider)provider.GetProperty("Instance").GetValue(null));
			return manager;
		}
		static string Serialize(XYDiagram diagram, CodeStatementCollection statements) {
			DesignerSerializationManager manager = CreateManager();
			using(manager.CreateSession()) {
				IDesignerSerializationManager m = manager;
				m.Context.Push(statements);
				CodeDomSerializer serializer = (CodeDomSerializer)m.GetSerializer(typeof(XYDiagram), typeof(CodeDomSerializer));
				Assert.IsType<ChartItemSerializer>(serializer);
				Assert.IsType<CodeVariableReferenceExpression>(serializer.Serialize(m, diagram));
				Assert.Empty(manager.Errors);
			}
			StringWriter writer = new StringWriter();
			foreach(CodeStatement statement in statements)
				new CSharpCodeProvider().GenerateCodeFromStatement(statement, writer, new CodeGeneratorOptions());
			return writer.ToString();
		}

		// The designer code read back under a new manager: the diagram it builds.
		static XYDiagram ReadBack(CodeStatementCollection statements) {
			DesignerSerializationManager manager = CreateManager();
			using(manager.CreateSession()) {
				new ChartItemSerializer().Deserialize(manager, statements);
				Assert.Empty(manager.Errors);
				return (XYDiagram)((IDesignerSerializationManager)manager).GetInstance("xydiagram1");
			}
		}

		// The diagram with a changed axis, a strip and two constant lines becomes designer code that assigns
		// only what changed and adds the lines at once; the code read back gives the same diagram. The
		// range's Min comes before its Max, so it is read back only while the diagram is loading.
		[Fact]
		public void DiagramIsWrittenAsDesignerCodeAndReadBack() {
			XYDiagram diagram = (XYDiagram)CreateChart().Diagram;
			diagram.AxisX.Reverse = true;
			diagram.AxisX.Range.Max = 20;
			diagram.AxisX.Range.Min = 10;
			diagram.AxisX.ConstantLines.Add(new ConstantLine("Target", 15));
			diagram.AxisX.ConstantLines.Add(new ConstantLine("Limit", 25));
			diagram.AxisX.Strips.Add(new Strip("Band", 40, 60));
			CodeStatementCollection statements = new CodeStatementCollection();
			string code = Serialize(diagram, statements);
			output.WriteLine(code);
			Assert.Equal(new[] { "xydiagram1.AxisX.Reverse = true;", "xydiagram1.AxisX.Range.Min = 10D;", "xydiagram1.AxisX.Range.Max = 20D;",
				"xydiagram1.AxisX.Range.Auto = false;", "strip1.Name = \"Band\";", "strip1.MinLimit.Value = 40D;",
				"strip1.MaxLimit.Value = 60D;", "constantline1.Name = \"Target\";", "constantline1.Value = 15D;",
				"constantline2.Name = \"Limit\";", "constantline2.Value = 25D;" },
				code.Split('\n').Where(l => l.Contains(" = ") && !l.Contains(" new ")).Select(l => l.Trim()));
			Assert.Single(code.Split('\n'), l => l.Contains("ConstantLines.AddRange"));
			Assert.Contains("xydiagram1.AxisX.ConstantLines.AddRange(new DevExpress.XtraCharts.ConstantLine[] {", code);

			XYDiagram restored = ReadBack(statements);
			Assert.Equal(code, Serialize(restored, new CodeStatementCollection()));
			Assert.Equal(new[] { 40.0, 60.0 }, new[] { restored.AxisX.Strips[0].MinLimit.Value, restored.AxisX.Strips[0].MaxLimit.Value });
			Assert.Same(restored.AxisX, ChartDesignHelper.GetOwner(restored.AxisX.ConstantLines[1]));

			// A caller's own kind of line first: the array still takes every line, and both are read back.
			XYDiagram mixed = (XYDiagram)CreateChart().Diagram;
			mixed.AxisY.ConstantLines.Add(new MarkedLine());
			mixed.AxisY.ConstantLines.Add(new ConstantLine("Plain", 5));
			statements = new CodeStatementCollection();
			code = Serialize(mixed, statements);
			Assert.Contains("xydiagram1.AxisY.ConstantLines.AddRange(new DevExpress.XtraCharts.ConstantLine[] {", code);
			restored = ReadBack(statements);
			Assert.IsType<MarkedLine>(restored.AxisY.ConstantLines[0]);
			Assert.Equal(5, restored.AxisY.ConstantLines[1].Value);
		}

		// The element of a hide rule, in the state that hides its value or in the state that shows it.
		static object HideRuleElement(string rule, bool hidden) {
			Chart chart = CreateChart();
			XYDiagram diagram = (XYDiagram)chart.Diagram;
			switch(rule) {
				case "Precision":
					diagram.AxisY.NumericOptions.Format = hidden ? NumericFormat.General : NumericFormat.Fixed;
					return diagram.AxisY.NumericOptions;
				case "StarPointCount":
					SimpleMarker marker = ((PointSeriesView)AddSeries(chart, "P", ViewType.Point, 1, 2).View).PointMarkerOptions;
					marker.Kind = hidden ? MarkerKind.Circle : MarkerKind.Star;
					return marker;
				case "ColumnIndent":
					PieSeriesLabel label = (PieSeriesLabel)AddSeries(chart, "P", ViewType.Pie, "A", 2).Label;
					label.Position = hidden ? PieSeriesLabelPosition.Outside : PieSeriesLabelPosition.TwoColumns;
					return label;
				case "PercentPrecision":
					PercentOptions percent = ((PieSeriesView)AddSeries(chart, "P", ViewType.Pie, "A", 2).View).PointOptions.PercentOptions;
					percent.ValueAsPercent = !hidden;
					return percent;
				case "LegendText":
					Series series = AddSeries(chart, "S", ViewType.Bar, "A", 2);
					series.View.ColorEach = hidden;
					return series;
				case "Value":
					StripLimit limit = new Strip("S", 1, 2).MinLimit;
					limit.Enabled = !hidden;
					return limit;
				case "Indent":
					diagram.AxisY.Position = hidden ? AxisPosition.Zero : AxisPosition.Max;
					return diagram.AxisY;
				default:
					// GridSpacing, GridSpacingAuto: the X axis of a qualitative chart has no numeric spacing.
					AddSeries(chart, "S", ViewType.Bar, hidden ? (object)"A" : 1, 2);
					Draw(chart).Dispose();
					return diagram.AxisX;
			}
		}

		// Each converter, reached through the property it is registered on, shows its
		// placeholder and refuses typed text exactly in the state its rule names (for the element itself
		// and for the FakeComponent the grid wraps it in), and shows the value otherwise.
		[Theory]
		[InlineData("Precision", typeof(NumericPrecisionConverter), "(Auto)")]
		[InlineData("StarPointCount", typeof(StarPointCountConverter), "(None)")]
		[InlineData("ColumnIndent", typeof(LabelColumnIndentConverter), "(None)")]
		[InlineData("PercentPrecision", typeof(LabelPercentPrecisionConverter), "(Auto)")]
		[InlineData("LegendText", typeof(SeriesLegendTextConverter), "(None)")]
		[InlineData("Value", typeof(StripLimitValueConverter), "(None)")]
		[InlineData("Indent", typeof(AxisIndentTypeConverter), "(None)")]
		[InlineData("GridSpacing", typeof(GridSpacingConverter), "(Default)")]
		[InlineData("GridSpacingAuto", typeof(GridSpacingAutoConverter), "(Default)")]
		public void ConverterHidesValueExactlyWhenItsRuleSays(string property, Type converterType, string placeholder) {
			object hidden = HideRuleElement(property, true), shown = HideRuleElement(property, false);
			PropertyDescriptor descriptor = TypeDescriptor.GetProperties(hidden)[property];
			Assert.IsType(converterType, descriptor.Converter);
			TypeConverter converter = descriptor.Converter;
			// A Boolean value is picked from the drop-down, which the hidden state withdraws; other values are
			// typed, which the hidden state refuses.
			Func<GridContext, bool> editable = c => converter is BooleanConverter ? converter.GetStandardValuesSupported(c) : converter.CanConvertFrom(c, typeof(string));
			foreach(object instance in new[] { hidden, new FakeComponent(hidden) }) {
				GridContext context = new GridContext(instance);
				Assert.Equal(placeholder, converter.ConvertToString(context, descriptor.GetValue(hidden)));
				Assert.False(editable(context));
			}
			GridContext shownContext = new GridContext(new FakeComponent(shown));
			object value = descriptor.GetValue(shown);
			Assert.Equal(value, converter.ConvertFromString(shownContext, converter.ConvertToString(shownContext, value)));
			Assert.True(editable(shownContext));
		}

		// The hatch styles once each, the conditions a column type can be tested with, the
		// sorting keys captioned by the view of the series at hand.
		[Fact]
		public void ConvertersOfferTheListsTheyBuild() {
			RectangleFillStyle fill = ((XYDiagram)CreateChart().Diagram).FillStyle;
			fill.FillMode = DevExpress.XtraCharts.FillMode.Hatch;
			PropertyDescriptor hatch = TypeDescriptor.GetProperties(fill.Options)["HatchStyle"];
			Assert.IsType<HatchStyleTypeConverter>(hatch.Converter);
			object[] styles = hatch.Converter.GetStandardValues(new GridContext(fill.Options)).Cast<object>().ToArray();
			Assert.Equal(Enum.GetValues(typeof(HatchStyle)).Cast<object>().Distinct().Count(), styles.Length);
			Assert.Equal(styles.Length, styles.Distinct().Count());

			Series series = AddSeries(CreateChart(), "S", ViewType.Bar, "A", 1);
			PropertyDescriptor condition = TypeDescriptor.GetProperties(series.DataFilter)["Condition"];
			series.DataFilter.DataType = typeof(Color);
			Assert.Equal(new object[] { DataFilterCondition.Equal, DataFilterCondition.NotEqual },
				condition.Converter.GetStandardValues(new GridContext(series.DataFilter)).Cast<object>());
			series.DataFilter.DataType = typeof(DateTime);
			Assert.Equal(6, condition.Converter.GetStandardValues(new GridContext(series.DataFilter)).Count);

			// One converter serves the property of every series, so it must caption each view anew.
			PropertyDescriptor sorting = TypeDescriptor.GetProperties(typeof(Series))["SortingKey"];
			Assert.IsType<SortingKeyConverter>(sorting.Converter);
			GridContext barContext = new GridContext(new FakeComponent(series));
			Assert.Equal(new[] { "Argument", "Value" }, sorting.Converter.GetStandardValues(barContext).Cast<object>().Select(k => sorting.Converter.ConvertToString(barContext, k)));
			Series stock = AddSeries(CreateChart(), "S", ViewType.Stock, "A", 1);
			GridContext stockContext = new GridContext(stock);
			Assert.Equal(new[] { "Argument", "Low", "High", "Open", "Close" }, sorting.Converter.GetStandardValues(stockContext).Cast<object>().Select(k => sorting.Converter.ConvertToString(stockContext, k)));
			Assert.Equal(SortingKey.Value_4, sorting.Converter.ConvertFromString(stockContext, "Close"));
			// A grid new to series that shows two at once has no single view to caption the keys by.
			SortingKeyConverter fresh = new SortingKeyConverter();
			GridContext both = new GridContext(new object[] { series, stock });
			Assert.Empty(fresh.GetStandardValues(both));
			Assert.Equal("Value_1", fresh.ConvertToString(both, SortingKey.Value_1));
		}

		// The palette and appearance names on the chart control list the chart's repositories, and
		// an appearance picked from the list colours the chart.
		[Fact]
		public void PaletteAndAppearanceNamesComeFromTheChartsRepositories() {
			using(ChartDesignControl control = new ChartDesignControl()) {
				Chart chart = control.Chart;
				PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(control);
				GridContext context = new GridContext(control);
				Assert.Equal(new[] { "" }.Concat(ChartDesignHelper.GetPaletteRepository(control).PaletteNames), properties["PaletteName"].Converter.GetStandardValues(context).Cast<string>());
				string[] appearances = properties["AppearanceName"].Converter.GetStandardValues(context).Cast<string>().ToArray();
				Assert.Equal(chart.AppearanceRepository.Names, appearances);
				AddSeries(chart, "S", ViewType.Bar, "A", 2);
				Color before = chart.ActualAppearance.ChartAppearance.BackColor;
				using(Bitmap bitmap = Draw(chart)) Assert.True(Near(before, bitmap.GetPixel(3, 3), 3));
				string other = appearances.First(n => chart.AppearanceRepository[n].ChartAppearance.BackColor != before);
				properties["AppearanceName"].SetValue(control, other);
				using(Bitmap bitmap = Draw(chart)) Assert.True(Near(chart.AppearanceRepository[other].ChartAppearance.BackColor, bitmap.GetPixel(3, 3), 3));
			}
		}

		// Every converter and editor that the library names by a type-name string is the one the
		// property descriptor gives; the collection editors create their collection's items.
		[Fact]
		public void ConvertersAndEditorsNamedByStringsAreFound() {
			int found = 0;
			foreach(Type type in typeof(Chart).Assembly.GetTypes().Where(t => t.IsPublic && t.IsClass))
				foreach(PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
					PropertyDescriptor descriptor = TypeDescriptor.GetProperties(type)[property.Name];
					foreach(TypeConverterAttribute attribute in property.GetCustomAttributes(typeof(TypeConverterAttribute), false)) {
						Assert.Equal(attribute.ConverterTypeName.Split(',')[0], descriptor.Converter.GetType().FullName.Replace('+', '.'));
						found++;
					}
					foreach(EditorAttribute attribute in property.GetCustomAttributes(typeof(EditorAttribute), false)) {
						object editor = descriptor.GetEditor(Type.GetType(attribute.EditorBaseTypeName));
						Assert.Equal(attribute.EditorTypeName.Split(',')[0], editor.GetType().FullName);
						found++;
					}
				}
			Assert.True(found >= 20, found.ToString());
			PropertyDescriptorCollection axis = TypeDescriptor.GetProperties(typeof(AxisX));
			foreach(var collection in new[] { Tuple.Create("Strips", typeof(Strip)), Tuple.Create("ConstantLines", typeof(ConstantLine)), Tuple.Create("CustomLabels", typeof(CustomAxisLabel)) })
				Assert.Equal(collection.Item2, ChartDesignHelper.InvokeMethod(axis[collection.Item1].GetEditor(typeof(UITypeEditor)), "CreateCollectionItemType", null));
		}
	}
}
