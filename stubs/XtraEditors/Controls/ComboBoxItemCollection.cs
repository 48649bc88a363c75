// Stand-in for the editor library's combo box item list: the items of the WinForms combo box it wraps.
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls {
	public class ComboBoxItemCollection {
		readonly ComboBox.ObjectCollection items;

		internal ComboBoxItemCollection(ComboBox.ObjectCollection items) {
			this.items = items;
		}
		public int Add(object item) {
			return items.Add(item);
		}
	}
}
