using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Design;
using DevExpress.XtraCharts.Native;
using Xunit;
using static Charts.Tests.ChartTestUtils;

namespace Charts.Tests {
	public class WizardTests {
		// The appearance page: the combo box lists every appearance with the chart's current one selected; picking the
		// second one repaints the preview in its colours; OK gives it to the original chart, Cancel leaves the original as it was.
		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void PickedAppearanceRepaintsPreviewAndOkAppliesIt(bool accept) {
			Chart original = CreateChart();
			AddSeries(original, "Sales", ViewType.Bar, "Q1", 12, "Q2", 19).Label.Visible = false;
			AddSeries(original, "Costs", ViewType.Bar, "Q1", 8, "Q2", 11).Label.Visible = false;
			string[] names = original.AppearanceRepository.Names;
			string first = original.AppearanceName;
			RunOnGuiThread(delegate {
				ChartWizardForm form = new ChartWizardForm(original);
				try {
					form.Show();
					Pump(() => form.DesignControl.IsHandleCreated && form.DesignControl.Width > 0);
					ComboBox combo = Find<ComboBox>(form);
					Assert.Equal(names, Array.ConvertAll(ToArray(combo.Items), o => o.ToString()));
					Assert.Equal(first, combo.SelectedItem.ToString());
					int paints = 0;
					form.DesignControl.Paint += delegate { paints++; };
					combo.SelectedIndex = 1;
					Assert.Equal(names[1], form.Chart.AppearanceName);
					Assert.Equal(first, original.AppearanceName);
					Pump(() => paints > 0);
					Assert.True(paints > 0, "the preview did not repaint");
					ChartDesignControl preview = form.DesignControl;
					using(Bitmap bitmap = new Bitmap(preview.Width, preview.Height)) {
						preview.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
						Assert.True(Near(bitmap.GetPixel(3, 3), original.AppearanceRepository[names[1]].ChartAppearance.BackColor));
						Point bar = ((IPointMapping)form.Chart.Diagram).GetScreenPoint(-0.15, 6);
						Assert.True(Near(bitmap.GetPixel(bar.X, bar.Y), form.Chart.ActualPalette[0].Color, 40));
					}
					(accept ? form.AcceptButton : form.CancelButton).PerformClick();
					Assert.Equal(accept ? names[1] : first, original.AppearanceName);
				}
				finally {
					form.Close();
					form.Dispose();
				}
			});
		}
		static object[] ToArray(ComboBox.ObjectCollection items) {
			object[] result = new object[items.Count];
			items.CopyTo(result, 0);
			return result;
		}
		static T Find<T>(Control parent) where T : Control {
			foreach(Control child in parent.Controls) {
				T found = child as T ?? Find<T>(child);
				if(found != null)
					return found;
			}
			return null;
		}
		// Lets the form handle its messages until the condition holds, for at most two seconds.
		static void Pump(Func<bool> condition) {
			Stopwatch watch = Stopwatch.StartNew();
			do {
				Application.DoEvents();
				Thread.Sleep(10);
			} while(!condition() && watch.ElapsedMilliseconds < 2000);
		}
		// Runs the body on a background thread of its own, so that a window that never returns fails the test
		// instead of holding the test run.
		static void RunOnGuiThread(ThreadStart body) {
			Exception error = null;
			Thread thread = new Thread(delegate () {
				try {
					body();
				}
				catch(Exception e) {
					error = e;
				}
			});
			thread.IsBackground = true;
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			Assert.True(thread.Join(TimeSpan.FromSeconds(60)), "the wizard form did not finish in time");
			if(error != null)
				ExceptionDispatchInfo.Capture(error).Throw();
		}
	}
}
