// Stand-in for the editor library's editor button: a button of a given kind beside an editor's text.
namespace DevExpress.XtraEditors.Controls {
	public class EditorButton {
		readonly ButtonPredefines kind;

		public EditorButton(ButtonPredefines kind) {
			this.kind = kind;
		}
		public ButtonPredefines Kind { get { return kind; } }
	}
}
