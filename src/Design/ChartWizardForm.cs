using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraCharts.Native;

namespace DevExpress.XtraCharts.Design {
	/// <summary>
	/// Edits a copy of a chart on its page with a live preview; OK copies the edited chart back to
	/// the original, Cancel leaves the original as it was.
	/// </summary>
	public class ChartWizardForm : Form {
		readonly Chart originalChart;
		readonly ChartDesignControl designControl = new ChartDesignControl();

		public ChartWizardForm(Chart originalChart) {
			this.originalChart = originalChart;
			designControl.Chart.Assign(originalChart);
			Text = "Chart Wizard";
			ClientSize = new Size(520, 440);
			StartPosition = FormStartPosition.CenterScreen;
			Button okButton = CreateButton("OK", DialogResult.OK);
			Button cancelButton = CreateButton("Cancel", DialogResult.Cancel);
			AcceptButton = okButton;
			CancelButton = cancelButton;
			FlowLayoutPanel buttonPanel = new FlowLayoutPanel();
			buttonPanel.Dock = DockStyle.Bottom;
			buttonPanel.Height = 40;
			buttonPanel.Padding = new Padding(4);
			buttonPanel.FlowDirection = FlowDirection.RightToLeft;
			buttonPanel.Controls.Add(cancelButton);
			buttonPanel.Controls.Add(okButton);
			ChartWizardControl page = new ChartAppearanceControl();
			page.Dock = DockStyle.Fill;
			Controls.Add(page);
			Controls.Add(buttonPanel);
			page.InitializeChart(this);
		}
		internal Chart OriginalChart { get { return originalChart; } }
		internal Chart Chart { get { return designControl.Chart; } }
		internal ChartDesignControl DesignControl { get { return designControl; } }
		Button CreateButton(string text, DialogResult result) {
			Button button = new Button();
			button.Text = text;
			button.Click += delegate { Finish(result); };
			return button;
		}
		void Finish(DialogResult result) {
			if(result == DialogResult.OK)
				originalChart.Assign(Chart);
			DialogResult = result;
			if(!Modal)
				Close();
		}
		protected override void Dispose(bool disposing) {
			base.Dispose(disposing);
			if(disposing)
				designControl.Dispose();
		}
	}
}
