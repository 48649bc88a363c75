using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Web.UI;
using System.Web.UI.Design;
using Control = System.Web.UI.Control;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Design;
using DevExpress.XtraCharts.Native;
using Microsoft.Win32;
using Mono.Data.Sqlite;
using Xunit;
using static Charts.Tests.ChartTestUtils;

namespace Charts.Tests {
	// Non-public overloads, as chart classes have them, for InvokeMethod to choose among.
	class Overloads {
		string Pick(int value) { return "int"; }
		string Pick(string value) { return "string"; }
		string Pick(ChartElement element, int value) { return "element,int"; }
		string Pick(Series series, string value) { return "series,string"; }
	}

	// The web designer's root designer and its URL picker, as a web page designer provides them.
	class PageRootDesigner : WebFormsRootDesigner {
		public override string DocumentUrl { get { return "~/Reports/Sales.aspx"; } }
		public override bool IsDesignerViewLocked { get { return false; } }
		public override bool IsLoading { get { return false; } }
		public override WebFormsReferenceManager ReferenceManager { get { return null; } }
		public override void AddClientScriptToDocument(ClientScriptItem scriptItem) { }
		public override string AddControlToDocument(Control newControl, Control referenceControl, ControlLocation location) { return null; }
		public override ClientScriptItemCollection GetClientScriptsInDocument() { return null; }
		protected override void GetControlViewAndTag(Control control, out IControlDesignerView view, out IControlDesignerTag tag) { view = null; tag = null; }
		public override void RemoveClientScriptFromDocument(string clientScriptId) { }
		public override void RemoveControlFromDocument(Control control) { }
		// Mono leaves these unimplemented.
		public override void Initialize(IComponent component) { }
		protected override void Dispose(bool disposing) { }
	}
	[Designer(typeof(PageRootDesigner), typeof(IRootDesigner))]
	class PageComponent : Component { }
	class UrlPicker : IWebFormsBuilderUIService {
		public string Picked, BaseUrl;
		public string BuildColor(System.Windows.Forms.Control owner, string initialColor) { return null; }
		public string BuildUrl(System.Windows.Forms.Control owner, string initialUrl, string baseUrl, string caption, string filter, UrlBuilderOptions options) {
			BaseUrl = baseUrl;
			return Picked;
		}
	}

	public class DesignerHelperTests {
		// Among overloads, InvokeMethod takes the one whose parameter types all the arguments fit.
		public static IEnumerable<object[]> OverloadCases() {
			yield return new object[] { "int", new object[] { 5 } };
			yield return new object[] { "string", new object[] { "x" } };
			yield return new object[] { "element,int", new object[] { new Series(), 2 } };
			yield return new object[] { "series,string", new object[] { new Series(), "y" } };
		}
		[Theory]
		[MemberData(nameof(OverloadCases))]
		public void InvokeMethodChoosesTheOverloadByArgumentTypes(string expected, object[] args) {
			Assert.Equal(expected, ChartDesignHelper.InvokeMethod(new Overloads(), "Pick", args));
		}

		// The accessors reach non-public members by name (declared-only where asked) and name the
		// member they miss; the chart is found from its container, a series or any element below it; the
		// object selected on the design surface is drawn hatched until another one is selected.
		[Fact]
		public void HelperReachesTheChartAndDrawsTheSelection() {
			TestContainer container = new TestContainer();
			Chart chart = container.Chart;
			Series series = AddSeries(chart, "S", ViewType.Bar, "A", 8);
			series.Label.Visible = false;
			XYDiagram diagram = (XYDiagram)chart.Diagram;
			ConstantLine line = new ConstantLine("L", 2);
			ChartDesignHelper.SetProperty(line, "Owner", diagram.AxisY);
			Assert.Same(chart, ChartDesignHelper.GetOwnedChart(line));
			diagram.AxisY.ConstantLines.Add(line);
			Assert.Same(chart, ChartDesignHelper.GetOwnedChart(diagram.AxisY.ConstantLines));
			Assert.Null(ChartDesignHelper.GetOwnedChart(new ConstantLine()));
			foreach(object part in new object[] { container, series, diagram })
				Assert.Same(chart, ChartDesignHelper.GetChart(part));
			Assert.Same(chart, ChartDesignHelper.GetDeclaredProperty(series, "Owner"));
			Assert.Equal("Owner", Assert.Throws<MemberAccessException>(() => ChartDesignHelper.GetDeclaredProperty(line, "Owner")).Message);
			Assert.True(ChartDesignHelper.IsPalettePredefined(chart.ActualPalette));
			Assert.Equal("Series 2", ChartDesignHelper.InvokeStaticMethod(typeof(NameGenerator), "UniqueName", new object[] { "Series ", new[] { "Series 1" } }));

			Func<int> plainBarPixels = () => {
				using(Bitmap bitmap = Draw(chart)) {
					Point p1 = ((IPointMapping)diagram).GetScreenPoint(-0.2, 3), p2 = ((IPointMapping)diagram).GetScreenPoint(0.2, 7);
					return CountPixels(bitmap, chart.ActualPalette[0].Color, Rectangle.FromLTRB(p1.X, p2.Y, p2.X, p1.Y), 4);
				}
			};
			int plain = plainBarPixels();
			Assert.True(plain > 100);
			Assert.Equal(ScaleType.Qualitative, ChartDesignHelper.GetProperty(diagram.AxisX, "ScaleType"));
			int changes = 0;
			chart.ChartChanged += (s, e) => changes++;
			ChartDesignHelper.SelectObject(chart, series);
			Assert.Equal(1, changes);
			Assert.True(plainBarPixels() < plain * 0.8);
			ChartDesignHelper.SelectObject(chart, line);
			Assert.Equal(plain, plainBarPixels());
			Assert.True(((IHitTest)line).State.Select);
		}

		// A data adapter that the host's container serves is offered for the chart's DataAdapter,
		// and PopulateDataSource fills the chart's data source from it, the |DataDirectory| of its
		// connection resolved while it fills and put back afterwards.
		[Fact]
		public void PopulateDataSourceFillsTheChartFromTheServedAdapter() {
			string folder = Path.Combine(Path.GetTempPath(), "chart-data-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			AppDomain.CurrentDomain.SetData("DataDirectory", folder);
			try {
				using(SqliteConnection connection = new SqliteConnection("Data Source=" + Path.Combine(folder, "sales.db"))) {
					connection.Open();
					using(SqliteCommand command = connection.CreateCommand()) {
						command.CommandText = "CREATE TABLE Sales (Region TEXT, Amount REAL); INSERT INTO Sales VALUES ('North', 12.5); INSERT INTO Sales VALUES ('South', 7.5);";
						command.ExecuteNonQuery();
					}
				}
				const string connectionString = "Data Source=|DataDirectory|/sales.db";
				SqliteConnection adapterConnection = new SqliteConnection(connectionString);
				List<string> opened = new List<string>();
				adapterConnection.StateChange += (s, e) => { if(e.CurrentState == ConnectionState.Open) opened.Add(adapterConnection.ConnectionString); };
				SqliteDataAdapter adapter = new SqliteDataAdapter("SELECT Region, Amount FROM Sales", adapterConnection);
				Container host = new Container();
				host.Add(new ChartDesignControl());
				host.Add(adapter);
				Chart chart = CreateChart();
				PropertyDescriptor property = TypeDescriptor.GetProperties(chart)["DataAdapter"];
				Assert.Equal(new object[] { adapter, null }, property.Converter.GetStandardValues(new GridContext(chart, host)).Cast<object>());
				property.SetValue(chart, adapter);

				ChartDesignHelper.PopulateDataSource(chart);
				DataTable table = ((DataSet)ChartDesignHelper.GetDataSource(chart)).Tables[0];
				Assert.Equal(new object[] { "North", 12.5f, "South", 7.5f }, table.Rows.Cast<DataRow>().SelectMany(r => r.ItemArray));
				Assert.Equal("Data Source=" + folder + Path.DirectorySeparatorChar + "sales.db", Assert.Single(opened));
				Assert.Equal(connectionString, adapterConnection.ConnectionString);
			}
			finally {
				AppDomain.CurrentDomain.SetData("DataDirectory", null);
				Directory.Delete(folder, true);
			}
		}

		// Each replacement stacks over the command it replaces; invoking falls through to
		// the command below unless handled; disposing in either order brings back the one below.
		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void MenuCommandsStackAndRestore(bool topFirst) {
			MenuCommandService service = new MenuCommandService(new ServiceContainer());
			CommandID id = new CommandID(Guid.NewGuid(), 1);
			List<string> calls = new List<string>();
			MenuCommand original = new MenuCommand((s, e) => calls.Add("original"), id);
			service.AddCommand(original);
			ChartMenuCommand first = new ChartMenuCommand(service, id, (s, e) => calls.Add("first"));
			ChartMenuCommand second = new ChartMenuCommand(service, id, (s, e) => { calls.Add("second"); ((ChartMenuCommand)s).Handled(); });
			Assert.Same(second, service.FindCommand(id));
			service.GlobalInvoke(id);
			first.Invoke();
			Assert.Equal(new[] { "second", "first", "original" }, calls);

			(topFirst ? second : first).Dispose();
			Assert.Same(topFirst ? first : second, service.FindCommand(id));
			(topFirst ? first : second).Dispose();
			Assert.Same(original, service.FindCommand(id));
			// The emptied stack takes whatever command the service has by then under a new replacement.
			MenuCommand other = new MenuCommand((s, e) => { }, id);
			service.RemoveCommand(original);
			service.AddCommand(other);
			using(ChartMenuCommand third = new ChartMenuCommand(service, id, (s, e) => { }))
				Assert.Same(third, service.FindCommand(id));
			Assert.Same(other, service.FindCommand(id));
		}

		// The wizard setting is written to the user's registry and read back; with no key the
		// default is read.
		[Fact]
		public void RegistryHelperWritesAndReadsTheSetting() {
			const string root = @"Software\Northwind Components";
			Registry.CurrentUser.DeleteSubKeyTree(root, false);
			try {
				Assert.True(RegistryHelper.GetBooleanRegistryValue(RegistryHelper.XtraChartsShowWizardRegistryEntry, true));
				RegistryHelper.SetRegistryValue(RegistryHelper.XtraChartsShowWizardRegistryEntry, false);
				Assert.False(RegistryHelper.GetBooleanRegistryValue(RegistryHelper.XtraChartsShowWizardRegistryEntry, true));
				RegistryHelper.SetRegistryValue(RegistryHelper.XtraChartsShowWizardRegistryEntry, true);
				Assert.True(RegistryHelper.GetBooleanRegistryValue(RegistryHelper.XtraChartsShowWizardRegistryEntry, false));
			}
			finally {
				Registry.CurrentUser.DeleteSubKeyTree(root, false);
			}
		}

		// The background image's URL editor asks the host's URL picker from the page's address and
		// returns the picked URL only when it changed; a cancelled pick keeps the value.
		[Fact]
		public void ImageUrlEditorReturnsThePickedUrlOnlyWhenChanged() {
			using(DesignSurface surface = new DesignSurface()) {
				surface.BeginLoad(typeof(PageComponent));
				UrlPicker picker = new UrlPicker();
				ServiceContainer services = new ServiceContainer(surface);
				services.AddService(typeof(IWebFormsBuilderUIService), picker);
				BackgroundImage image = ((XYDiagram)CreateChart().Diagram).BackImage;
				image.ImageUrl = "~/old.png";
				UITypeEditor editor = (UITypeEditor)TypeDescriptor.GetProperties(image)["ImageUrl"].GetEditor(typeof(UITypeEditor));
				Assert.IsType<DevExpress.XtraCharts.Design.ImageUrlEditor>(editor);
				picker.Picked = "~/images/new.png";
				Assert.Equal("~/images/new.png", editor.EditValue(new GridContext(image), services, image.ImageUrl));
				Assert.Equal("~/Reports/Sales.aspx", picker.BaseUrl);
				picker.Picked = null;
				Assert.Equal("~/old.png", editor.EditValue(new GridContext(image), services, image.ImageUrl));
			}
		}

		// The diagram and label tags are built as the types that the parent tag's attribute names
		// (with or without the assembly, in any letter case); an unknown or missing name stops the parse.
		[Theory]
		[InlineData(typeof(Diagram), "DiagramTypeName", "DevExpress.XtraCharts.XYDiagram", typeof(XYDiagram))]
		[InlineData(typeof(Diagram), "diagramtypename", "DevExpress.XtraCharts.SimpleDiagram, DevExpress.XtraCharts.v6.1", typeof(SimpleDiagram))]
		[InlineData(typeof(SimpleSeriesLabel), "LabelTypeName", "DevExpress.XtraCharts.PieSeriesLabel", typeof(PieSeriesLabel))]
		[InlineData(typeof(SimpleSeriesLabel), "LabelTypeName", "DevExpress.XtraCharts.NoSuchLabel", null)]
		[InlineData(typeof(Diagram), "OtherName", "DevExpress.XtraCharts.XYDiagram", null)]
		public void MarkupBuildersGiveTheTypeTheParentTagNames(Type tagType, string attribute, string typeName, Type expected) {
			// Mono's page parser hands another builder as the parent, so the test plays its part.
			CustomControlBuilder series = new CustomControlBuilder();
			series.Init(null, null, typeof(Series), "dx:Series", null, new Hashtable { { attribute, typeName } });
			Func<ControlBuilder> build = () => ControlBuilder.CreateBuilderFromType(null, series, tagType, "dx:Item", null, new Hashtable(), 1, "page.aspx");
			if(expected == null)
				Assert.Throws<TypeLoadException>(() => build());
			else
				Assert.Equal(expected, build().ControlType);
		}
	}
}
