// Stand-in for the editor library's combo box settings: they act on the WinForms combo box that ComboBoxEdit wraps.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository {
	public class RepositoryItemComboBox : ISupportInitialize {
		readonly ComboBox comboBox;
		readonly ComboBoxItemCollection items;
		readonly EditorButtonCollection buttons = new EditorButtonCollection();
		readonly MaskProperties mask = new MaskProperties();
		bool autoHeight = true;
		string nullText = string.Empty;

		internal RepositoryItemComboBox(ComboBox comboBox) {
			this.comboBox = comboBox;
			items = new ComboBoxItemCollection(comboBox.Items);
		}
		public string AccessibleDescription { get { return comboBox.AccessibleDescription; } set { comboBox.AccessibleDescription = value; } }
		public string AccessibleName { get { return comboBox.AccessibleName; } set { comboBox.AccessibleName = value; } }
		public bool AutoHeight { get { return autoHeight; } set { autoHeight = value; } }
		public EditorButtonCollection Buttons { get { return buttons; } }
		public MaskProperties Mask { get { return mask; } }
		/// <summary>
		/// This stub only stores NullText and never draws it, unlike the library's editor, which
		/// shows it when the value is null.
		/// </summary>
		public string NullText { get { return nullText; } set { nullText = value; } }
		public ComboBoxItemCollection Items { get { return items; } }
		public TextEditStyles TextEditStyle {
			get { return comboBox.DropDownStyle == ComboBoxStyle.DropDownList ? TextEditStyles.HideTextEditor : TextEditStyles.Standard; }
			set { comboBox.DropDownStyle = value == TextEditStyles.HideTextEditor ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
		}
		void ISupportInitialize.BeginInit() {
			comboBox.BeginUpdate();
		}
		void ISupportInitialize.EndInit() {
			comboBox.EndUpdate();
		}
	}
}
