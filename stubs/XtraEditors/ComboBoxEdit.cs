// Stand-in for the editor library's combo box: a control that hosts a WinForms drop-down list and forwards its selection.
using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors {
	public class ComboBoxEdit : Control {
		readonly ComboBox comboBox = new ComboBox();
		readonly ToolTip toolTip = new ToolTip();
		readonly RepositoryItemComboBox properties;

		public ComboBoxEdit() {
			comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox.Dock = DockStyle.Fill;
			comboBox.SelectedIndexChanged += OnSelectedIndexChanged;
			properties = new RepositoryItemComboBox(comboBox);
			Controls.Add(comboBox);
			Height = comboBox.Height;
		}
		public event EventHandler SelectedValueChanged;
		public RepositoryItemComboBox Properties { get { return properties; } }
		public object SelectedItem {
			get { return comboBox.SelectedItem; }
			set { comboBox.SelectedIndex = value == null ? -1 : comboBox.Items.IndexOf(value); }
		}
		/// <summary>
		/// In this stub, a value that is not among the items clears the selection and then reads
		/// back as null. The library's ComboBoxEdit keeps such an edit value.
		/// </summary>
		public object EditValue { get { return SelectedItem; } set { SelectedItem = value; } }
		public string ToolTip { get { return toolTip.GetToolTip(comboBox); } set { toolTip.SetToolTip(comboBox, value); } }
		public string ToolTipTitle { get { return toolTip.ToolTipTitle; } set { toolTip.ToolTipTitle = value; } }
		public ToolTipIconType ToolTipIconType { get { return (ToolTipIconType)toolTip.ToolTipIcon; } set { toolTip.ToolTipIcon = (ToolTipIcon)value; } }
		// With AutoHeight the editor is as high as the combo box it hosts.
		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified) {
			if(properties != null && properties.AutoHeight)
				height = comboBox.Height;
			base.SetBoundsCore(x, y, width, height, specified);
		}
		void OnSelectedIndexChanged(object sender, EventArgs e) {
			if(SelectedValueChanged != null)
				SelectedValueChanged(this, EventArgs.Empty);
		}
		protected override void Dispose(bool disposing) {
			if(disposing)
				toolTip.Dispose();
			base.Dispose(disposing);
		}
	}
}
